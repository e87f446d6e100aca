/*
 * Switches the background music to a track chosen by the player's Id, once per boss battle, when
 * the player is well ahead. On load the plugin applies the nested patches through the shared
 * Harmony instance. A postfix on battle start clears a static flag at boss stations. A prefix on
 * each player turn checks both health ratios, plays the track and sets the flag so it fires only
 * once.
 */
using System;
using System.Linq;
using HarmonyLib;
using UnityEngine;
using BepInEx;
using LBoL.Presentation;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Cards;
using LBoL.Core.Stations;
using LBoL.ConfigData;

namespace YourThemewhenWinning
{
    [BepInEx.BepInPlugin(PInfo.GUID, PInfo.Name, PInfo.version)]
    [BepInEx.BepInProcess("LBoL.exe")]
    public class BepinexPlugin : BaseUnityPlugin
    {

        /// <summary>
        /// Shared with PInfo so that OnDestroy removes exactly the patches Awake applied, since
        /// both use the same Harmony ID.
        /// </summary>
        private static readonly Harmony harmony = PInfo.harmony;
        internal static BepInEx.Logging.ManualLogSource log;
        private void Awake()
        {
            log = this.Logger;
            DontDestroyOnLoad(this.gameObject);
            // Keeps the plugin's object alive across scene loads and hidden, so its patches are
            // not removed when a scene unloads.
            this.gameObject.hideFlags = HideFlags.HideAndDontSave;
            harmony.PatchAll();
            
        }

        private void OnDestroy()
        {
            if (harmony != null) harmony.UnpatchSelf();
        }


        // BattleController类补丁开始
        [HarmonyPatch(typeof(BattleController))]
        class BattleController_Patch
        {
            /// <summary>
            /// Static, so all BattleController instances share it; it is reset only when a battle
            /// starts at a boss station.
            /// </summary>
            private static bool Changed = false;
            [HarmonyPatch("PlayerTurnFlow")]
            [HarmonyPrefix]
            static bool PlayerTurnFlow_Prefix(BattleController __instance)
            {
                var station = GameMaster.Instance?.CurrentGameRun?.CurrentStation;
                if (station is BossStation bs && !Changed)
                {
                    var p = GameMaster.Instance.CurrentGameRun.Battle.Player;
                    // Picks the living enemy whose Id matches the boss; this is null once the boss
                    // is dead.
                    var e = bs.EnemyGroup.Alives.Where(enemyUnit=> enemyUnit.Id == bs.BossId).FirstOrDefault();
                    // Example of the boss threshold: MaxHp 250 gives 250 * 25 / 100 = 62, so 62 HP
                    // qualifies and 63 does not.
                    if (p != null && e != null )
                    {
                        // Integer arithmetic: the player's side is not divided, so 37 HP of 50 (74%) is not
                        // enough; multiplying before dividing keeps the boss threshold from truncating
                        // to 0 for small MaxHp.
                        if (p.Hp * 100 >= p.MaxHp * 75 && e.Hp <= e.MaxHp * 25 / 100)
                        {
                            // Uses the player's Id when a BGM config exists for it, otherwise
                            // "Reimu".
                            AudioManager.PlayInLayer1(BgmConfig.FromID(GameMaster.Instance.CurrentGameRun.Battle.Player.Id) != null ? GameMaster.Instance.CurrentGameRun.Battle.Player.Id : "Reimu");
                            Changed = true;
                        }
                    }
                }
                // Returning true lets the original PlayerTurnFlow run.
                return true;
            }
            [HarmonyPatch("StartBattle")] 
            [HarmonyPostfix]
            static void StartBattle_Postfix(BattleController __instance)
            {
                var station = GameMaster.Instance?.CurrentGameRun?.CurrentStation;
                if (station is BossStation bs)
                {
                    Changed = false;
                }
            }


        }








    }



    public static class PInfo
    {
        public const string GUID = "garlatia.yourthemewhenwinning";

        public const string Name = "Your Theme when Winning";
        public const string version = "1.0.1";

        public static readonly Harmony harmony = new Harmony(GUID);
    }

}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]

    internal sealed class IgnoresAccessChecksToAttribute : Attribute

    {

        internal IgnoresAccessChecksToAttribute(string assemblyName)

        {



        }

    }
}
