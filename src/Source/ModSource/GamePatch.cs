/*
 * After a game finishes initializing, makes sure the tame restriction exists in its database,
 * creating it through RestrictionUtility and logging whether it was added or already present.
 */
using HarmonyLib;
using RimWorld;
using Verse;
namespace TameWithKibble
{
    [HarmonyPatch(typeof(Game), "FinalizeInit")]
    internal class GamePatch
    {
        [HarmonyPostfix]
        public static void AddFoodRestriction(ref Game __instance)
        {          
            if (RestrictionUtility.MakeFoodRestriction(__instance.foodRestrictionDatabase))
            {
                Log.Message($"Added the food restriction :{TWKPatch.RestrictionName}");
            }
            else
                Log.Message($"The food restriction {TWKPatch.RestrictionName} should already exist !");
        }
    }
}
