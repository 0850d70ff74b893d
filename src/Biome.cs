/*
 * Builds a randomized wilderness region. The archetype is either given or rolled, and it decides
 * the humidity. The plant and animal counts and the move penalty then all follow from humidity.
 * Each generated plant is stored in a stack. Each creature goes to the local critters unless it is
 * sentient; in that case it is registered as a global race and as a player race on the first
 * plane. Building and naming read shared world state through Root.staticRoot.currentWorld, so a
 * world with planes and dead cultures must exist first.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class Biome
{
    //LIST BLOCK
    public enum biomeArchetype
    {
        woodlands,
        flatlands,
        marsh,
        hills,
        desert,
        water
    }


    public string biomeName = "unnamed";

    public Biome.biomeArchetype archetype;
    public List<string> specialTags = new List<string>();
    public Dictionary<string, PlantStack> plants = new Dictionary<string, PlantStack>();
    public Dictionary<string, WildlifeStack> critters = new Dictionary<string, WildlifeStack>();

    
    public List<Plant> debugPlantList = new List<Plant>();
    public List<Race> debugCreatureList = new List<Race>();


    //END LIST BLOCK

    //PROP BLOCK
    public Int16 plantDensity;
    public Int16 animalDensity;
    public Int16 temperatureMin;
    public Int16 temperatureMax;
    public Int16 humidity;
    public Int16 movePenalty;

    //END PROP BLOCK

    public Biome()
    {
        //preset biome generation

    }

    /// <summary>
    /// The bool's value is never read; any call to this constructor rolls a random archetype.
    /// </summary>
    public Biome(bool randomCrank)
    {
        ChooseArchetype();
        StandardBuild();
    }

    public Biome(Biome.biomeArchetype archetypeIn)
    {
        archetype = archetypeIn;
        StandardBuild();
    }

    private void StandardBuild()
    {
        // Order matters: densities copy humidity, the plant and creature loops run on the
        // densities, and the move penalty copies plantDensity.
        SetHumidity();
        SetTemperature();
        SetDensity();
        BuildPlants();
        BuildCreatures();
        SetMovePenalty();
        NameBiome();
    }

    private void BuildPlants()
    {
        // One single-plant stack per density point; a density of zero gives no plants.
        for (Int16 x = 0; x < plantDensity; x++)
        {
            PlantStack placeholder = new PlantStack(PlantBuilder.BuildPlant(), 1);
            plants.AddToDictionary(placeholder.stackName, placeholder);
            debugPlantList.Add(placeholder.assignedPlant);
        }
    }

    private void BuildCreatures()
    {
        for (Int16 x = 0; x < animalDensity; x++)
        {
            WildlifeStack placeholder = new WildlifeStack(WildlifeBuilder.BuildCreature(this, 1), 1);
            DebugAddPlayableRace(placeholder);
            debugCreatureList.Add(placeholder.assignedRace);
        }
    }

    private void DebugAddPlayableRace(WildlifeStack stackIn)
    {
        // Non-sentient creatures go into critters through Dictionary.Add, which throws if the
        // stack name is already present.
        if (!stackIn.assignedRace.sentient)
        {
            critters.Add(stackIn.stackName, stackIn);
        }
        // Sentient creatures are not kept in critters; they become races in Content.racesList and
        // on the first plane's playable race list.
        if (stackIn.assignedRace.sentient)
        {
            Content.racesList.Add(stackIn.assignedRace.raceName, stackIn.assignedRace);
            Root.staticRoot.currentWorld.planes[0].dynamicPlayerRaces.Add(stackIn.assignedRace);
        }
    }


    private void GenerationLogic()
    {
    }

    private void SetDensity()
    {
        // Example: a marsh rolling humidity 8 gets 8 plants, 8 creatures and a move penalty of 8.
        plantDensity = humidity;
        animalDensity = plantDensity;
    }

    private void SetTemperature()
    {
        temperatureMax = (Int16)Common.RollTen();
        // The minimum is rolled with the maximum as its bound, so it is derived from the maximum.
        temperatureMin = (Int16)Common.Roll((UInt16)temperatureMax);
    }

    private void SetHumidity()
    {
        // Hills has no branch here, so its humidity stays 0, which leaves it with no plants or
        // creatures and no move penalty.
        if (archetype == Biome.biomeArchetype.desert)
        {
            humidity = (Int16)Common.Roll(3);
        }
        else if (archetype == Biome.biomeArchetype.flatlands)
        {
            humidity = Common.Roll(4, 6);
        }
        else if (archetype == Biome.biomeArchetype.marsh || archetype == Biome.biomeArchetype.woodlands || archetype == Biome.biomeArchetype.water)
        {
            humidity = Common.Roll(7, 10);
        }
    }

    private void SetMovePenalty()
    {
        movePenalty = plantDensity;
    }

    private void ChooseArchetype()
    {
        System.Array valueArray = typeof(Biome.biomeArchetype).GetEnumValues();

        // The roll is used directly as the index into the six enum values.
        UInt16 enumLength = Common.Roll((UInt16)valueArray.Length);

        archetype = (Biome.biomeArchetype)valueArray.GetValue(enumLength);

    }

    private void NameBiome()
    {
        // {0} is the archetype word and {1} the personal name, giving "Swamp of [name]" or "[name]
        // Swamp".
        string namePattern1 = "{0} of {1}";
        string namePattern2 = "{1} {0}";
        string[] colorArtifice = { "Red", "Black", "Green", "Thrashing", "Sneezing" };

        string archetypeSet;
        switch (archetype)
        {
            case biomeArchetype.water:
                archetypeSet = BiomeNames.waterNames.RandomThing();
                break;
            case biomeArchetype.woodlands:
                archetypeSet = BiomeNames.woodlandNames.RandomThing();
                break;
            case biomeArchetype.marsh:
                archetypeSet = BiomeNames.marshNames.RandomThing();
                break;
            case biomeArchetype.flatlands:
                archetypeSet = BiomeNames.flatlandNames.RandomThing();
                break;
            case biomeArchetype.desert:
                archetypeSet = BiomeNames.desertNames.RandomThing();
                break;
            // Hills falls through to here and is named "Wilderness".
            default:
                archetypeSet = "Wilderness";
                break;

        }



        // Needs the first plane to have at least one dead culture; its naming supplies the
        // personal half of the name.
        string personalName = Root.staticRoot.currentWorld.planes[0].deadCultures[0].GenerateCharacterName();

        string namePatternRNG;

        if (Common.CoinFlip())
        {
            namePatternRNG = string.Format(namePattern1, archetypeSet, personalName);
        }
        else
        {
            namePatternRNG = string.Format(namePattern2, archetypeSet, personalName);
        }

        biomeName = namePatternRNG;
        
    }




}
