/*
 * Builds the bandit encounter as a one-element StoryBook with Fight and Run options. It also
 * registers a freshly rolled chief in Storyteller.noteworthyCharacters, so that choosing Fight
 * lets CalcOutcomes pick that chief as the opponent. Run ends the story with null strings, so
 * CalcOutcomes runs no further actions for it.
 */
using UnityEngine;
using System.Collections.Generic;
public static class BanditEncounterAssets {
    public static Character banditChief = null;
    public static string[] introStrings = { "Bandits", "Ruffians", "Hooligans" };
    public static string[] conclusion = { "Fight bandits" };
    public static WorldTile where = null;

    /// <summary>
    /// The where parameter shadows the static field of the same name, which this method leaves
    /// unset; the tile's landscape supplies the plant named in the intro text.
    /// </summary>
    public static StoryBook BuildBanditEncounter(WorldTile where) {
        banditChief = Character.RandomCharacter();

        banditChief.characterRace = Content.racesList["Greblin"].Clone();

        StoryBook newBook = new StoryBook("Bandits", true);

        StoryElement newElement = new StoryElement();
        // Placeholders: {0} is the chief's pronoun, {1} the chief's name and {2} a plant drawn
        // from the tile.
        newElement.text = string.Format("A figure steps out from around a {2}. \"A man's got to eat you know? That's why you've got to pay up. Or else.\" {0} pauses. \"Name's {1}, for what it's worth. At least I can grant you that.\"", banditChief.HeShe(), banditChief.characterName, where.landscape.plants.RandomThing().assignedPlant.plantName);
        newElement.summary = "Bandits!";

        StoryOption fight = new StoryOption();
        StoryOption run = new StoryOption();

        StoryOutcome fightOutcome;
        fightOutcome.endsStory = true;
        fightOutcome.strings = new List<string>();
        // combatDebug makes CalcOutcomes fight the last noteworthy character, which is the chief
        // added at the end of this method.
        fightOutcome.strings.Add("combatDebug");
        fightOutcome.strings.Add("bandits");
        fightOutcome.boolean = null;

        introStrings.RandomThing();

        fight.optionText = "Fight";
        fight.outcome = fightOutcome;

        StoryOutcome flee;
        flee.endsStory = true;
        flee.strings = null;
        flee.boolean = null;

        run.optionText = "Run";
        run.outcome = flee;

        newElement.optionsList.AddMany(fight, run);

        newBook.activeElement = newElement;

        Storyteller.noteworthyCharacters.Add(banditChief);

        return newBook;
    }

}
