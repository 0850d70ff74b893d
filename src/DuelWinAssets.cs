/*
 * Builds the fixed message shown after winning a fight: one element whose single OK option ends
 * the story with null strings, so CalcOutcomes closes it without running any tag actions. The
 * static fields are not read here.
 */
using UnityEngine;
public static class DuelWinAssets {
    public static Character duelOpponent = null;
    public static string[] introStrings = { "Victory" };
    public static string[] conclusion = { "You've won!" };
    public static WorldTile where = null;

    public static StoryBook BuildWinStory() {
        StoryBook newBook = new StoryBook("Win Combat", true);

        StoryElement newElement = new StoryElement();
        StoryOption resolution = new StoryOption();
        StoryOutcome outcome;
        outcome.endsStory = true;
        outcome.strings = null;
        outcome.boolean = null;

        resolution.optionText = "OK";
        resolution.outcome = outcome;
        newElement.optionsList.Add(resolution);

        newElement.text = string.Format("With a sigh of relief, and perhaps a tinge of guilt, your opponent lies dead. You live another day.");
        // string.Format without arguments leaves both strings as written.
        newElement.summary = string.Format("Victory!");


        newBook.activeElement = newElement;

        return newBook;
    }
}
