// Stand-in for the game RimWorld with only what the mod uses; it is not the game.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using RimWorld;
using Verse;

namespace Verse
{
    public class StaticConstructorOnStartup : Attribute
    {
    }

    public static class Log
    {
        public static void Message(string text)
        {
            Console.WriteLine(text);
        }
    }

    public static class Current
    {
        public static Game Game;
    }

    public class Game
    {
        public FoodRestrictionDatabase foodRestrictionDatabase = new FoodRestrictionDatabase();

        public void FinalizeInit()
        {
            Current.Game = this;
        }

        public static void Start(Assembly mod)
        {
            ThingCategoryDef root = ThingCategoryDefOf.Root = new ThingCategoryDef();
            ThingCategoryDefOf.Foods = new ThingCategoryDef { parent = root };
            ThingCategoryDefOf.Corpses = new ThingCategoryDef { parent = root };
            DefDatabase<ThingDef>.AllDefs = new List<ThingDef> { Food("MealFine", FoodPreferability.MealFine), (ThingDefOf.MealNutrientPaste = Food("MealNutrientPaste", FoodPreferability.MealAwful)), (ThingDefOf.Pemmican = Food("Pemmican", FoodPreferability.MealSimple)), (ThingDefOf.Chocolate = Food("Chocolate", FoodPreferability.RawTasty)), Food("Kibble", FoodPreferability.RawBad) };
            foreach (Type type in mod.GetTypes())
            {
                if (type.IsDefined(typeof(StaticConstructorOnStartup), false))
                    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            }
        }

        private static ThingDef Food(string defName, FoodPreferability preferability)
        {
            return new ThingDef { defName = defName, category = ThingCategoryDefOf.Foods, ingestible = new IngestibleProperties { preferability = preferability } };
        }
    }

    public static class DefDatabase<T>
    {
        public static List<T> AllDefs;
    }

    public class ThingCategoryDef
    {
        public ThingCategoryDef parent;
    }

    public class ThingDef
    {
        public string defName;
        public IngestibleProperties ingestible;
        public ThingCategoryDef category;

        public bool IsWithinCategory(ThingCategoryDef cat)
        {
            for (ThingCategoryDef c = category; c != null; c = c.parent)
            {
                if (c == cat)
                    return true;
            }
            return false;
        }
    }

    public class Thing
    {
        public ThingDef def;
    }

    public class Pawn : Thing
    {
        public bool IsColonist, Downed, animal, asleep;

        /// <summary>
        /// Only the animal flag counts here, while the game's version also returns true for wild
        /// men.
        /// </summary>
        public bool AnimalOrWildMan()
        {
            return animal;
        }

        public bool Awake()
        {
            return !asleep;
        }
    }

    public class TreeNode_ThingCategory
    {
        public ThingCategoryDef catDef = ThingCategoryDefOf.Root;
    }

    public class ThingFilter
    {
        private Dictionary<ThingDef, bool> allows = new Dictionary<ThingDef, bool>();
        public TreeNode_ThingCategory DisplayRootCategory = new TreeNode_ThingCategory();

        public void SetAllow(ThingDef def, bool allow)
        {
            allows[def] = allow;
        }

        public bool Allows(ThingDef def)
        {
            return allows.TryGetValue(def, out bool allow) && allow;
        }
    }
}

namespace RimWorld
{
    public enum FoodPreferability
    {
        RawBad, RawTasty, MealAwful, MealSimple, MealFine
    }

    public class IngestibleProperties
    {
        public FoodPreferability preferability;
    }

    public static class ThingDefOf
    {
        public static ThingDef MealNutrientPaste, Pemmican, Chocolate;
    }

    public static class ThingCategoryDefOf
    {
        public static ThingCategoryDef Root, Foods, Corpses;
    }

    public class FoodRestriction
    {
        public string label;
        public ThingFilter filter = new ThingFilter();

        public bool Allows(Thing thing)
        {
            return Allows(thing.def);
        }

        public bool Allows(ThingDef def)
        {
            return filter.Allows(def);
        }
    }

    public class FoodRestrictionDatabase
    {
        public List<FoodRestriction> AllFoodRestrictions = new List<FoodRestriction>();

        public FoodRestriction MakeNewFoodRestriction()
        {
            FoodRestriction restriction = new FoodRestriction();
            foreach (ThingDef def in DefDatabase<ThingDef>.AllDefs)
                restriction.filter.SetAllow(def, def.ingestible != null);
            AllFoodRestrictions.Add(restriction);
            return restriction;
        }

        public bool TryDelete(FoodRestriction restriction)
        {
            return AllFoodRestrictions.Remove(restriction);
        }
    }

    public static class FoodUtility
    {
        /// <summary>
        /// Both overloads here ignore the eater, the getter and the flag and only require an
        /// ingestible def, whereas the game's WillEat also checks what the eater can eat.
        /// </summary>
        public static bool WillEat(Pawn p, Thing food, Pawn getter, bool careIfNotAcceptableForTitle)
        {
            return food.def.ingestible != null;
        }

        public static bool WillEat(Pawn p, ThingDef food, Pawn getter, bool careIfNotAcceptableForTitle)
        {
            return food.ingestible != null;
        }
    }
}
