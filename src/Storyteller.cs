/*
 * Holds the story currently shown and a queue of waiting StoryBooks, and applies the effects of a
 * chosen option. SetStory either activates a book or queues it. CalcOutcomes, given the chosen
 * StoryOption, ends the active story when its outcome says so, promotes the oldest queued book and
 * then runs actions keyed by the outcome's strings. noteworthyCharacters is shared with encounter
 * builders, which add the characters that the combatDebug action later fights.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class StoryOption {
    public ushort optionNumber = 0;
    public string optionBrief = null;
    public string optionText = null;
    public Requirements reqs;
    public StoryOutcome outcome;
}

[System.Serializable]
/// <summary>
/// Static class to generate and feed the story to the gui
/// </summary>
public static class Storyteller {
    public static StoryBook activeStory = null;
    public static List<StoryBook> passiveStories = new List<StoryBook>();

    public static List<Character> noteworthyCharacters = new List<Character>();
    /// <summary>
    /// Prompts the down-stack rest of the engine to prepare for a story and what to do afyer it has ended
    /// </summary>
    public static void SetStory(StoryBook loadStory) {
        Debug.Log(string.Format("Loading storybook: {0}", loadStory.storyName));

        // Only one story runs at a time; later books wait in passiveStories in arrival order.
        if (activeStory == null) {
            Debug.Log("No active story, loading " + loadStory.storyName);
            activeStory = loadStory;
            activeStory.storyRunning = true;
        } else {
            Debug.Log("Active story detected, stashing new story");
            passiveStories.Add(loadStory);
        }
    }

    /// <summary>
    /// Sorts through the consequences of a user's choice and what associated narrative branch to display
    /// </summary>
    public static void CalcOutcomes(StoryOption music) {
        Debug.Log("Facing the music of possibly bad decisions...");
        Debug.Log("Option chosen: " + music.optionText);
        Debug.Log("More thinking: story end? " + music.outcome.endsStory);

        if (activeStory != null) {
            Debug.Log("Active story: " + activeStory.storyName);
        } else {
            Debug.Log("Could not find active story");
        }

        if (music.outcome.endsStory == true) {
            Debug.Log("Cleaning story");
            activeStory = null;
            Common.ResetFocus();

            GUI.SetPanelActive(false);

            Debug.Log("searching for next story");
            if (passiveStories.Count >= 1) {
                Debug.Log("Setting next story");
                // activeStory was just cleared, so SetStory activates this book instead of
                // queueing it again; it is removed from the queue only afterwards.
                SetStory(passiveStories[0]);

                passiveStories.RemoveAt(0);

            } else {
                Debug.Log("No story found");
            }
        }

        GUI.SetPanelActive(false);

        // A null strings list means the outcome has no actions; the builders for plain OK or Run
        // options leave it null.
        if (music.outcome.strings != null) {
            if (music.outcome.strings.Contains("combatDebug")) {
                Debug.Log("Building random character");
                // The opponent is the last character added, so noteworthyCharacters must be
                // non-empty here.
                Character scrub = noteworthyCharacters[noteworthyCharacters.Count - 1];

                Debug.Log("Cloning and assigning items");
                Item sampleChest = (Item)Content.itemsList["gambeson"].Clone();
                // The weapon is drawn from the traditional weapons of the character's culture on
                // the first plane of the current world, looked up by culture name.
                Weapon sampleWeapon = Root.staticRoot.currentWorld.planes[0].cultures[scrub.characterCulture.cultureName].traditionalWeapons.RandomThing().Clone();

                scrub.weaponSet.equippedChest = sampleChest;
                scrub.weaponSet.equippedWeapon = sampleWeapon;

                Debug.Log("Updates complete");

                List<Character> party = new List<Character>();
                party.Add(scrub);
                Encounter encounter = new Encounter(party);

                // Clearing the list after the opponent is taken stops earlier characters from
                // being picked by a later combatDebug.
                noteworthyCharacters.Clear();

                encounter.playerPresent = true;
                Common.FireCombatFlare(encounter);
            }

            if (music.outcome.strings.Contains("healMax")) {
                Common.HealCharacter(Root.heroStatic);
            }

            if (music.outcome.strings.Contains("advanceTimeMorning")) {
                // 8 bells convert to 8 × 4 × 10 = 320 moments in Time.
                Time.AdvanceTime(new TimeProfile(8, "bells"));
            }

            if (music.outcome.strings.Contains("fireStoryFlare") && music.outcome.strings.Contains("tavernStory")) {
                Common.FireStoryFlare(TavernAssets.BuildRestStory());
            }
        }
    }
}
