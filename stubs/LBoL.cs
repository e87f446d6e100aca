// Stand-in for the game: only what src/ calls and the example plays.
using System;
using System.Collections.Generic;
using System.Linq;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Stations;

namespace LBoL.Presentation
{
    public class GameMaster
    {
        public static GameMaster Instance;
        public GameRunController CurrentGameRun;
    }

    public static class AudioManager
    {
        public static string Layer1;
        public static void PlayInLayer1(string id) => Layer1 = id;
    }
}

namespace LBoL.Core
{
    public class GameRunController
    {
        public Station CurrentStation;
        public BattleController Battle;
    }

    public class Unit
    {
        public string Id;
        public int Hp, MaxHp;
    }
}

namespace LBoL.Core.Battle
{
    public class BattleController
    {
        public Unit Player;
        /// <summary>
        /// Both do nothing here, unlike the game, where they run the battle.
        /// </summary>
        public void StartBattle() { }
        public void PlayerTurnFlow() { }
    }

    public class EnemyGroup : List<Unit>
    {
        public IEnumerable<Unit> Alives => this.Where(unit => unit.Hp > 0);
    }
}

namespace LBoL.Core.Cards
{
    internal class Card { }
}

namespace LBoL.Core.Stations
{
    public class Station { }

    public class BossStation : Station
    {
        public string BossId;
        public EnemyGroup EnemyGroup;
    }
}

namespace LBoL.ConfigData
{
    public class BgmConfig
    {
        public static BgmConfig FromID(string id) =>
            Array.IndexOf(new[] { "Reimu", "Marisa", "Sakuya", "Cirno" }, id) >= 0 ? new BgmConfig() : null;
    }
}
