/*
 * Builds the one-element StoryBook shown when a skill improves, and remembers the skill in the
 * static activeSkill and skillName. The text is an intro line, then a line chosen by the skill's
 * category, then the conclusion. The whole string is formatted once, so {0} in the conclusion
 * becomes the skill name.
 */
using UnityEngine;
public static class SkillUpAssets {
    public static Skill activeSkill = null;
    public static string skillName = null;

    public static string[] introStrings = { "With time and practice, you've improved yourself. ", "Your hard work has paid off. ", "You've felt a fleeting euphoria. " };
    public static string[] environmentSkills = { "Sweat has often rolled off your forehead in sheets, but not as much this time. It seems a bit easier. ", "Little by little, you've grown your stamina. You're not certain how or why, but you reflect and realize you can't do what you just did when you were younger. " };
    public static string[] martialSkills = { "You feel the stances come more naturally to you. Balance is easier, your reactions faster.", "It takes effort to watch the eyes and not the flailing weapons, but it's slowly becoming more natural.", "Inhale on one motion, exhale on strike. It felt a little odd at first, but now feels a little like, well, breathing." };
    public static string[] socialSkills = { };
    public static string[] cerebralSkills = { "cerebralSkills[0]" };
    public static string[] conclusion = { "You feel just a little bit better at {0}." };

    public static StoryBook WriteSkillUpStory(Skill skillIn) {
        skillName = skillIn.skillName;
        activeSkill = skillIn;

        StoryBook newBook = new StoryBook("Skills Improve", true);

        StoryElement newElement = new StoryElement();

        StoryOption ok = new StoryOption();
        StoryOutcome exit;
        exit.endsStory = true;
        exit.strings = null;
        exit.boolean = null;

        ok.optionText = "OK";
        ok.outcome = exit;

        newElement.optionsList.Add(ok);

        string storyText = introStrings.RandomThing();

        // Categories are matched as exact strings. Only environmental, martial and cerebral add a
        // middle line, so any other category gets just the intro and the conclusion.
        if (activeSkill.skillCat == "environmental") {
            storyText += environmentSkills.RandomThing();
        }

        if (activeSkill.skillCat == "martial") {
            storyText += martialSkills.RandomThing();
        }

        if (activeSkill.skillCat == "cerebral") {
            storyText += cerebralSkills.RandomThing();
        }

        storyText += conclusion.RandomThing();
        // Formatting runs over all the joined pieces, so the pool strings must hold no other
        // braces; a martial skill named Swordplay, for example, ends with "You feel just a little
        // bit better at Swordplay."
        storyText = string.Format(storyText, skillName);
        newElement.text = storyText;
        // Reads skillRank as it stands at this call.
        newElement.summary = string.Format("Your {0} rank has improved to {1}.", skillName, skillIn.skillRank);

        newBook.activeElement = newElement;

        return newBook;
    }

}
