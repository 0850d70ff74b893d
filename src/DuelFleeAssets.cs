/*
 * Builds the fixed message shown after fleeing a fight: one element whose single OK option ends
 * the story with null strings, so CalcOutcomes closes it without running any tag actions. The
 * static fields are not read by this method.
 */
using UnityEngine;
public static class DuelFleeAssets {
    public static Character duelOpponent = null;
    public static string[] introStrings = { "Escape" };
    public static string[] conclusion = { "Fled from Battle!" };
    public static WorldTile where = null;

    public static StoryBook BuildFleeStory() {
        StoryBook newBook = new StoryBook("Flee", true);

        StoryElement newElement = new StoryElement();
        StoryOption resolution = new StoryOption();
        StoryOutcome outcome;
        outcome.endsStory = true;
        outcome.strings = null;
        outcome.boolean = null;

        resolution.optionText = "OK";
        resolution.outcome = outcome;
        newElement.optionsList.Add(resolution);

        // string.Format with no arguments returns the text unchanged.
        newElement.text = string.Format("Discretion is the better part of valor, and you've escaped from this fight");
        newElement.summary = string.Format("Fled from Battle!");

        newBook.activeElement = newElement;

        return newBook;
    }
}
