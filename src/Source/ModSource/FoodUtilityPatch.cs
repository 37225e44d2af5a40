/*
 * Postfixes both WillEat overloads so that food a colonist fetches for an awake, non-downed animal
 * or wild man is refused when the tame restriction disallows it. Both patches use WillTrainOrTame
 * as their shared gate. On every call they look up the restriction by label in the current game's
 * database.
 */
using HarmonyLib;
using RimWorld;
using Verse;

namespace TameWithKibble
{
    [HarmonyPatch(typeof(FoodUtility), nameof(FoodUtility.WillEat), new System.Type[] { typeof(Pawn), typeof(Thing), typeof(Pawn), typeof(bool) })]
    internal class FoodUtilityThingPatch
    {
        [HarmonyPostfix]
        public static void WillEatThingPatch(ref bool __result, Pawn p, Thing food, Pawn getter)
        {
            // With no getter the pawn is feeding itself, so the result is left unchanged; the gate
            // below would also dereference getter.
            if (getter == null)
            {
                return;
            }

            if (FoodUtilityPatch.WillTrainOrTame(__result, p, getter))
            {
                foreach (FoodRestriction foodRestriction in Current.Game.foodRestrictionDatabase.AllFoodRestrictions)
                {
                    if (foodRestriction.label == TWKPatch.RestrictionName)
                    {
                        // Only items in the Foods or Corpses categories are refused; any other
                        // item passes even when the restriction disallows it.
                        if (!foodRestriction.Allows(food) && (food.def.IsWithinCategory(ThingCategoryDefOf.Foods) || food.def.IsWithinCategory(ThingCategoryDefOf.Corpses)))
                        {
                            __result = false;
                            return;
                        }
                    }
                }
            }
        }
    }

    [HarmonyPatch(typeof(FoodUtility), nameof(FoodUtility.WillEat), new System.Type[] { typeof(Pawn), typeof(ThingDef), typeof(Pawn), typeof(bool) })]
    internal class FoodUtilityThingDefPatch
    {
        [HarmonyPostfix]
        public static void WillEatThingDefPatch(ref bool __result, Pawn p, ThingDef food, Pawn getter)
        {
            if (getter == null)
            {
                return;
            }

            if (FoodUtilityPatch.WillTrainOrTame(__result, p, getter))
            {
                foreach (FoodRestriction foodRestriction in Current.Game.foodRestrictionDatabase.AllFoodRestrictions)
                {
                    if (foodRestriction.label == TWKPatch.RestrictionName)
                    {
                        // This overload tests the def against the filter's display root category
                        // instead of Foods and Corpses.
                        if (!foodRestriction.Allows(food) && food.IsWithinCategory(foodRestriction.filter.DisplayRootCategory.catDef))
                        {
                            __result = false;
                            return;
                            
                        }
                    }
                }
            }
        }
    }

    internal class FoodUtilityPatch
    {

        /// <summary>
        /// Returns true only when the game already answered yes, so the patches can only turn a yes
        /// into a no.
        /// </summary>
        public static bool WillTrainOrTame(bool willEatValue, Pawn p, Pawn getter)
        {
            if (willEatValue && p.AnimalOrWildMan() && getter.IsColonist && !p.Downed && p.Awake())
            {
                return true;
            }
            return false;
        }
    }
}
