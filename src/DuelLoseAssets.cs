/*
 * Builds the fixed message shown after losing a fight: one element whose single OK option ends the
 * story with null strings, so CalcOutcomes closes it without running any tag actions. The static
 * fields are not read by this method.
 */
using UnityEngine;
public static class DuelLoseAssets {
    public static Character duelOpponent = null;
    public static string[] introStrings = { "Lose" };
    public static string[] conclusion = { "You've lost!" };
    public static WorldTile where = null;

    public static StoryBook BuildLoseStory() {
        StoryBook newBook = new StoryBook("Combat Lost", true);

        StoryElement newElement = new StoryElement();
        StoryOption resolution = new StoryOption();
        StoryOutcome outcome;
        outcome.endsStory = true;
        outcome.strings = null;
        outcome.boolean = null;

        resolution.optionText = "OK";
        resolution.outcome = outcome;
        newElement.optionsList.Add(resolution);

        // The text is fixed; no name is filled in from duelOpponent.
        newElement.text = string.Format("Suddenly, everything goes wobbles and goes dark. When you come to, you realize that the bandit was after your money. Joke's on him, you don't have any.");
        newElement.summary = string.Format("Lost the fight!");

        newBook.activeElement = newElement;

        return newBook;
    }
}
