/*
 * Checks the mod through the game's food checks. Each xUnit test gets a new class instance, so the
 * constructor reruns Game.Start, which rebuilds the static def list, and FinalizeInit then makes
 * this instance's game current. RunClassConstructor runs a static constructor at most once per
 * process, so the mod's startup code runs only in the first test, against the first def list.
 */
using RimWorld;
using Verse;
using Xunit;

namespace TameWithKibble.Tests
{
    public class ModTests
    {
        private readonly Game game = new Game();
        private readonly Pawn animal = new Pawn { animal = true };
        private readonly Pawn colonist = new Pawn { IsColonist = true };

        public ModTests()
        {
            Game.Start(typeof(TWKPatch).Assembly);
            game.FinalizeInit();
        }

        /// <summary>
        /// Finds the restriction by the mod's label. Find returns null when none matches, and a
        /// test that then calls Allows on it fails with an exception rather than a plain assertion.
        /// </summary>
        private FoodRestriction Tame()
        {
            return game.foodRestrictionDatabase.AllFoodRestrictions.Find(r => r.label == TWKPatch.RestrictionName);
        }

        [Fact]
        public void GameStartAddsTameRestrictionOnce()
        {
            // MealFine, MealNutrientPaste, Pemmican, Chocolate, Kibble
            Assert.Equal(new[] { false, true, true, false, true }, DefDatabase<ThingDef>.AllDefs.ConvertAll(Tame().Allows));
            // A second FinalizeInit on the same game must not add a second copy of the
            // restriction.
            game.FinalizeInit();
            Assert.Single(game.foodRestrictionDatabase.AllFoodRestrictions);
        }

        [Fact]
        public void DeletingARestrictionKeepsTameRestriction()
        {
            FoodRestrictionDatabase database = game.foodRestrictionDatabase;
            FoodRestriction tame = Tame();
            // Creating and then deleting an ordinary restriction must leave the mod's instance in
            // place, unchanged and still the only one.
            database.TryDelete(database.MakeNewFoodRestriction());
            Assert.Same(tame, Assert.Single(database.AllFoodRestrictions));
            // Deleting the mod's own restriction must still leave exactly one entry carrying its
            // label.
            database.TryDelete(tame);
            Assert.Equal(TWKPatch.RestrictionName, Assert.Single(database.AllFoodRestrictions).label);
        }

        [Fact]
        public void TamingColonistPassesOverForbiddenFood()
        {
            ThingDef kibble = DefDatabase<ThingDef>.AllDefs.Find(d => d.defName == "Kibble");
            // The Thing overload and the ThingDef overload must both give the same answers:
            // chocolate refused, kibble accepted.
            Assert.False(FoodUtility.WillEat(animal, new Thing { def = ThingDefOf.Chocolate }, colonist, true));
            Assert.True(FoodUtility.WillEat(animal, new Thing { def = kibble }, colonist, true));
            Assert.False(FoodUtility.WillEat(animal, ThingDefOf.Chocolate, colonist, true));
            Assert.True(FoodUtility.WillEat(animal, kibble, colonist, true));
        }

        [Fact]
        public void GameAnswerStandsWhenNotTamingOrTraining()
        {
            Thing chocolate = new Thing { def = ThingDefOf.Chocolate };
            // The getter is null, then a non-colonist, then the animal is downed, then asleep; in
            // each case WillEat must keep returning true for chocolate.
            Assert.True(FoodUtility.WillEat(animal, chocolate, null, true));
            Assert.True(FoodUtility.WillEat(animal, chocolate, new Pawn(), true));
            Assert.True(FoodUtility.WillEat(new Pawn { animal = true, Downed = true }, chocolate, colonist, true));
            Assert.True(FoodUtility.WillEat(new Pawn { animal = true, asleep = true }, chocolate, colonist, true));
        }
    }
}
