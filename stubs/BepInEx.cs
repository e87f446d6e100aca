// Stand-in for BepInEx, the plugin loader: only what src/ calls.
using System;

namespace BepInEx
{
    public class BepInPlugin : Attribute { public BepInPlugin(string GUID, string Name, string Version) { } }
    public class BepInProcess : Attribute { public BepInProcess(string ProcessName) { } }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected Logging.ManualLogSource Logger;
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource { }
}

namespace HarmonyLib
{
    // BepInEx's Harmony build has UnpatchSelf; Lib.Harmony does its work.
    public static class HarmonyExtensions
    {
        public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id);
    }
}
