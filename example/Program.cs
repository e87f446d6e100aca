// Loads the plugin as BepInEx does, then plays the game's part that the arguments name.
using System;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Stations;
using LBoL.Presentation;
using UnityEngine;
using YourThemewhenWinning;

// AddComponent sends Awake, so the plugin is set up before any token plays.
var plugin = new GameObject().AddComponent<BepinexPlugin>();
var player = new Unit { Id = args[0], MaxHp = 80 };
var boss = new Unit { Id = "Boss", MaxHp = 400 };
var run = new GameRunController { Battle = new BattleController { Player = player } };
GameMaster.Instance = new GameMaster { CurrentGameRun = run };
// Each later token is "quit", an HP pair like 60/100, or a station name.
foreach (var token in args[1..])
{
    var hp = token.Split('/');
    if (token == "quit")
    {
        UnityEngine.Object.Destroy(plugin);
    }
    else if (hp.Length == 2)
    {
        (player.Hp, boss.Hp) = (int.Parse(hp[0]), int.Parse(hp[1]));
        run.Battle.PlayerTurnFlow();
        // Prints, for example, "60/100 Marisa" when the turn swapped layer 1 to the player's
        // theme.
        Console.WriteLine($"{token} {AudioManager.Layer1}");
    }
    else
    {
        // The word also becomes the layer-1 music, so "boss" both builds the boss station and
        // plays "boss".
        run.CurrentStation = token == "boss" ? new BossStation { BossId = "Boss", EnemyGroup = new EnemyGroup { boss } } : new Station();
        AudioManager.PlayInLayer1(token);
        run.Battle.StartBattle();
    }
}
