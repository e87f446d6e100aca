/*
 * Runs the example with scripted turns and checks when the plugin swaps layer-1 music for the
 * player's theme: player at 75% HP or more, living boss at 25% or less, once per boss fight, and
 * not after the plugin is destroyed.
 */
using System;
using System.IO;
using System.Reflection;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Stations;
using LBoL.Presentation;
using Xunit;

// The tests run the example, which loads the plugin and plays the game's part.
public class ThemeTests
{
    static GameRunController Game => GameMaster.Instance.CurrentGameRun;

    static string Run(string args)
    {
        // Each WriteLine ends in a comma, so the turns join into one line and the last comma is
        // trimmed.
        var output = new StringWriter { NewLine = "," };
        Console.SetOut(output);
        Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { args.Split(' ') });
        return output.ToString().TrimEnd(',');
    }

    static string Turn()
    {
        Game.Battle.PlayerTurnFlow();
        return AudioManager.Layer1;
    }

    /// <summary>
    /// A plain battle stops the theme, the next boss fight rearms it, and quit ends it.
    /// </summary>
    [Fact]
    public void WinningBossTurnPlaysThemeUntilPluginIsDestroyed() =>
        Assert.Equal("80/400 boss,60/100 Marisa,60/100 battle,60/100 Marisa,60/100 boss",
            Run("Marisa boss 80/400 60/100 battle 60/100 boss 60/100 quit boss 60/100"));

    [Fact]
    public void PlaysOncePerBossFightAndOrdinaryBattleDoesNotRearm()
    {
        Run("Marisa boss 60/100 battle");
        // Set without StartBattle, so only the ordinary battle before it could have rearmed the
        // theme.
        Game.CurrentStation = new BossStation { BossId = "Boss", EnemyGroup = new EnemyGroup { new Unit { Id = "Boss", Hp = 1, MaxHp = 400 } } };
        Assert.Equal("battle", Turn());
    }

    [Fact]
    public void PlayerNeedsAtLeast75PercentAndBossAtMost25()
    {
        // 101/400 is just over 25%, and 59/80 is just under 75%.
        Assert.Equal("60/101 boss,59/100 boss", Run("Marisa boss 60/101 59/100"));
        (Game.Battle.Player.MaxHp, Game.Battle.Player.Hp) = (50, 37);
        Assert.Equal("boss", Turn());
    }

    [Fact]
    public void OnlyTheLivingBossCounts()
    {
        Assert.Equal("60/0 boss,60/400 boss", Run("Marisa boss 60/0 60/400"));
        ((BossStation)Game.CurrentStation).EnemyGroup.Insert(0, new Unit { Id = "Minion", Hp = 1, MaxHp = 400 });
        Assert.Equal("boss", Turn());
    }

    [Fact]
    public void PlayerWithoutBgmGetsReimusTheme() => Assert.Equal("60/100 Reimu", Run("Nobody boss 60/100"));
}
