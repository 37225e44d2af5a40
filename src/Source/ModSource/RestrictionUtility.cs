/*
 * Adds the tame restriction to a database unless one with that label already exists, and returns
 * whether it created one, so callers can run it repeatedly without making duplicates.
 */
using RimWorld;
using Verse;
namespace TameWithKibble
{
    internal class RestrictionUtility
    {
        public static bool MakeFoodRestriction(FoodRestrictionDatabase foodRestrictionDatabase)
        {
            foreach (FoodRestriction foodRestriction in foodRestrictionDatabase.AllFoodRestrictions)
            {
                if (foodRestriction.label == TWKPatch.RestrictionName)
                    return false;
            }

            FoodRestriction tameRestriction = foodRestrictionDatabase.MakeNewFoodRestriction();

            tameRestriction.label = TWKPatch.RestrictionName;

            foreach (ThingDef thingDef in DefDatabase<ThingDef>.AllDefs)
            {
                // Disallows every ingestible at MealAwful preferability or above, except nutrient
                // paste and pemmican; lower preferability levels stay allowed.
                if (thingDef.ingestible != null && thingDef.ingestible.preferability >= FoodPreferability.MealAwful && thingDef != ThingDefOf.MealNutrientPaste && thingDef != ThingDefOf.Pemmican)
                {
                    tameRestriction.filter.SetAllow(thingDef, false);
                }
            }

            // Chocolate is disallowed regardless of the preferability test above.
            tameRestriction.filter.SetAllow(ThingDefOf.Chocolate, false);
            return true;
        }
    }
}
