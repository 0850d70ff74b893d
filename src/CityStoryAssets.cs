/*
 * Builds the arrival StoryBook for a settlement, titled with its owner name. Its single element
 * offers two ways out. Entering ends the story with no tags. Visiting the tavern ends it and tags
 * the outcome so Storyteller.CalcOutcomes chains TavernAssets.BuildRestStory.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CityStoryAssets {
    public static string[] introStrings = { "You arrive at the city of {0}", "The city of {0} greets you." };
    public static string[] part1Strings = { "Nearby guards, wearing traditional {0} motifs measure you for a moment with calulating eyes before they allow you to enter.", "The banners and pennants sporting {1}, a beloved image, stir lazily in the gentle wind." };
    public static string[] part2Strings = { };
    public static StoryBook WriteCityStory(Settlement cityIn) {
        StoryBook newBook = new StoryBook(string.Format("{0}", cityIn.ownerName), true);
        StoryElement newElement = new StoryElement("enter city text");

        // Each intro template has one {0} slot, and it is filled with the settlement's owner name.
        string part0 = string.Format(introStrings.RandomThing(), cityIn.ownerName);
        string part1 = "";

        newElement.text = part0 + part1;
        newElement.summary = string.Format("You arrive at {0}", cityIn.ownerName);

        StoryOutcome endOutcome;
        endOutcome.endsStory = true;
        endOutcome.strings = null;
        endOutcome.boolean = null;

        StoryOutcome tavernOutcome;
        tavernOutcome.endsStory = true;
        tavernOutcome.strings = new List<string>();
        // CalcOutcomes fires the tavern story only when both fireStoryFlare and tavernStory are
        // present, so neither tag works alone.
        tavernOutcome.strings.Add("fireStoryFlare");
        tavernOutcome.strings.Add("tavernStory");
        tavernOutcome.boolean = null;

        StoryOption leave = new StoryOption();
        leave.optionText = string.Format("Enter {0}", cityIn.ownerName);
        leave.outcome = endOutcome;

        StoryOption visitTavern = new StoryOption();
        visitTavern.optionText = "Visit Tavern";
        visitTavern.outcome = tavernOutcome;

        newBook.activeElement = newElement;
        newElement.optionsList.AddMany(leave, visitTavern);

        return newBook;
    }

}
