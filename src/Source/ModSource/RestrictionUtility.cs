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

            FoodRestriction foodRestriction1 = foodRestrictionDatabase.MakeNewFoodRestriction();

            foodRestriction1.label = TWKPatch.RestrictionName;

            foreach (ThingDef allDef in DefDatabase<ThingDef>.AllDefs)
            {
                if (allDef.ingestible != null && allDef.ingestible.preferability >= FoodPreferability.MealAwful && allDef != ThingDefOf.MealNutrientPaste && allDef != ThingDefOf.Pemmican)
                {
                    foodRestriction1.filter.SetAllow(allDef, false);
                }
            }

            foodRestriction1.filter.SetAllow(ThingDefOf.Chocolate, false);
            return true;
        }
    }
}
