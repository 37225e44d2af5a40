// Plays the game's part: loads the mod, starts a game, deletes TameRestriction, offers each food.
using System;
using RimWorld;
using TameWithKibble;
using Verse;

Game.Start(typeof(TWKPatch).Assembly);
Game game = new Game();
game.FinalizeInit();
// Index 0 is the only restriction, Tame; the mod must keep one in place after deleting it.
game.foodRestrictionDatabase.TryDelete(game.foodRestrictionDatabase.AllFoodRestrictions[0]);
foreach (ThingDef def in DefDatabase<ThingDef>.AllDefs)
{
    bool fed = FoodUtility.WillEat(new Pawn { animal = true }, new Thing { def = def }, new Pawn { IsColonist = true }, true);
    Console.WriteLine($"{def.defName}: {(fed ? "fed" : "refused")}");
}
