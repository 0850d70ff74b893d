/*
 * Builds a randomized wildlife Race in one pass. It clones a random template from
 * Content.raceTemplates into shared static fields, runs the adjustment steps, may mark it
 * sentient, then tags and names it. It returns a fresh clone and clears the shared state. Because
 * every step reads and writes the same static fields, each call overwrites the previous build's
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 
/// This fills in wildlife creatures.
/// 
/// This is a one-pass builder. Picks a random archetype as a base, runs the adjustment steps,
/// then gives traits and a name.
/// 
/// </summary>

public static class WildlifeBuilder
{
    static Race baseRace = new Race();
    static Biome homeland = null;
    static short basePoints = 3;
    static short attModMultiplier = 10;
    static ushort tier;
    static readonly string[] tags =
        {"goodFur",
        "traditionalMedicine",
        "thickHide",
        "wooly",
        "featherFletching"

        };
    public static Dictionary<string, Race> creatureArchetypes = new Dictionary<string, Race>();
    public static Dictionary<string, BodyPart> universalBits = new Dictionary<string, BodyPart>();
    public static Dictionary<string, BodyPart> monkeyBits = new Dictionary<string, BodyPart>();
    public static Dictionary<string, BodyPart> waterBits = new Dictionary<string, BodyPart>();
    public static Dictionary<string, BodyPart> flightedBits = new Dictionary<string, BodyPart>();

    public static void BuildFixed()
    {
    }

    public static Race BuildCreature()
    {
        return new Race(); //testing
    }

    public static Race BuildCreature(Biome assignedHomeland, ushort assignedTier)
    {
        DebugPopulate();
        // Cloning leaves the template in the dictionary untouched while later steps change
        // baseRace.
        baseRace = creatureArchetypes.RandomThing().Clone();
        homeland = assignedHomeland;
        tier = assignedTier;

        CalcBudget();
        EnvironmentAdjust();
        MicrohabitatAdjust();
        TierAdjust();
        AssignTags();

        if (Common.RollTen() <= 2)
        {
            baseRace.sentient = true;
        }

        // Reads the first dead culture of plane 0, so that list must hold at least one culture
        // before this call.
        NameCreature(Root.staticRoot.currentWorld.planes[0].deadCultures[0].cultureWords); //testing

        // The copy is made before Reset nulls baseRace, so the caller keeps a race independent of
        // the static field.
        Race returnedRace = baseRace.Clone();
        Reset();    
        return returnedRace;
    }

    private static void AssignTags()
    {
        // Works on a copy of the tag array, so the static array stays complete for the next
        // creature; a second tag needs both the 20-or-under roll and a further 5-or-under roll.
        List<String> potentialTags = new List<string>(tags);
        if (Common.Roll(100) <= 20)
        {
            potentialTags.RemoveTo(potentialTags.RandomThing(), baseRace.tags);
            if (Common.Roll(100) <= 5)
            {
                potentialTags.RemoveTo(potentialTags.RandomThing(), baseRace.tags);
            }
        }
    }

    static void NameCreature(Language nameSuggestions)
    {
        string[] animalNames = { "fuzzy", "scalebeast", "walkfish", "squishy", "squidgebeast", "fluffmonster" };
        string namePattern = BasicRules.namePattern.RandomThing();
        string direction = BasicRules.directionOptions.RandomThing();
        string colorOrName;

        if (Common.CoinFlip() == true)
        {
            colorOrName = BasicRules.colorNameOptions.RandomThing();
        }
        else
        {
            colorOrName = nameSuggestions.GenerateThingName();
        }

        string animalName = animalNames.RandomThing();

        // The chosen pattern receives direction, colour or generated name, and animal word as
        // format arguments 0, 1 and 2; Random.Range(0, 1000) adds a suffix from 0 to 999, so a
        // name ends in digits such as 437.
        namePattern = string.Format(namePattern, direction, colorOrName, animalName);
        baseRace.raceName = namePattern + UnityEngine.Random.Range(0, 1000).ToString();
    }

    static void DebugPopulate()
    {
        creatureArchetypes = Content.raceTemplates;
    }

    static void EnvironmentAdjust()
    {

    }

    static void MicrohabitatAdjust()
    {

    }

    static void CalcBudget()
    {
        basePoints = 1;
    }

    static void TierAdjust()
    {

    }

    static void Reset()
    {
        baseRace = null;
        homeland = null;
    }
}
