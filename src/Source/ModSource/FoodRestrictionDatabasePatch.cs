/*
 * Runs after the food restriction database deletes an entry and, if no restriction with the tame
 * label remains, recreates it through RestrictionUtility.
 */
using HarmonyLib;
using RimWorld;
using Verse;

namespace TameWithKibble
{
    [HarmonyPatch(typeof(FoodRestrictionDatabase), nameof(FoodRestrictionDatabase.TryDelete))]
    internal class FoodRestrictionDatabasePatch // Re-adds the restriction if the player deletes it
    {
        [HarmonyPostfix]
        public static void AddFoodRestriction(ref FoodRestrictionDatabase __instance)
        {

            // Runs whether or not the deletion succeeded; an existing label makes this return
            // false, so no duplicate is added.
            if (RestrictionUtility.MakeFoodRestriction(__instance))
            {
                Log.Message($"Re-Added the food restriction :{TWKPatch.RestrictionName}");
            }
        }

    }
}
