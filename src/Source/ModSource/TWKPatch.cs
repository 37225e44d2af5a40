/*
 * Applies every Harmony patch in this assembly once at startup under the mod's Harmony id, and
 * holds the constants the patches share, including the restriction label.
 */
using HarmonyLib;
using System.Reflection;
using Verse;

namespace TameWithKibble
{
    [StaticConstructorOnStartup]
    public static class TWKPatch
    {
        public const string Id = "Obritec.TameWithKibble";

        public const string ModName = "TameWithKibble";

        public const string RestrictionName = "TameRestriction";

        public const string Version = "0.500";

        static TWKPatch()
        {
            Harmony harmony = new Harmony(Id);
            harmony.PatchAll(Assembly.GetExecutingAssembly());
            Log.Message($"Initialized {ModName} v{Version}");
        }

    }
}
