/*
 * Builds the rest story offered from a city's tavern. Its single OK option ends the story and tags
 * healMax and advanceTimeMorning, which CalcOutcomes turns into a full heal of the hero and an
 * 8-bell time advance. The static fields are not read here.
 */
using UnityEngine;
using System.Collections.Generic;
public static class TavernAssets {
    public static WorldTile wildernessTile = null;
    public static Settlement settlement = null;

    public static string[] introStrings = { "Tavern" };
    public static string[] conclusion = { "You've arrived at a tavern" };

    public static StoryBook BuildRestStory() {
        StoryBook newBook = new StoryBook("Rest", true);

        StoryElement newElement = new StoryElement();
        StoryOption ok = new StoryOption();
        StoryOutcome healMax;
        healMax.endsStory = true;

        healMax.strings = new List<string>();
        healMax.strings.Add("healMax");
        // Both tags are checked independently in CalcOutcomes, so either one works without the
        // other.
        healMax.strings.Add("advanceTimeMorning");

        healMax.boolean = null;

        ok.optionText = "OK";
        ok.outcome = healMax;

        newElement.optionsList.Add(ok);
        newElement.text = "A hot meal is served, which wasn't bad. You retire shortly after, and sleep like the dead. In the morning, breakfast is served before you get moving for the day.";
        newElement.summary = "You've rested the night";

        newBook.activeElement = newElement;

        return newBook;
    }
}
