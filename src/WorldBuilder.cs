/*
 * Generates world content into the global Root state. BuildTiles fills a plane's tile grid from
 * two Perlin noise fields, one for temperature and one for elevation, and assigns each tile a
 * biome from small debug pools. The culture methods create cultures and add them to plane 0.
 * BuildFactionsDebug then turns the first cultures in that list into factions, each with a
 * generated leader and one settlement, so cultures must be built first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the world.
/// </summary>
/// 
public static class WorldBuilder
{
    public static bool classicRaces;
    public static bool beastRaces;
    public static bool procgenRaces;
    /// <summary>
    /// Static biome pools shared by every call; each BuildTiles run appends three more of each
    /// kind, but tiles only use indices 0 and 1.
    /// </summary>
    static List<Biome> debugBiomes = new List<Biome>();
    static List<Biome> debugSeas = new List<Biome>();
    static List<Biome> debugWetlands = new List<Biome>();
    static List<Biome> debugForests = new List<Biome>();
    static List<Biome> debugPlains = new List<Biome>();
    static List<Biome> debugDeserts = new List<Biome>();
    public static short worldSize = 30;
    public static LanguageBuilder languageBuilder = new LanguageBuilder();

    public static void BuildTiles(World plane)
    {
        for (ushort x = 0; x < 3; x++)
        {
            Biome newLocalityType = new Biome(Biome.biomeArchetype.water);
            Biome newLocalityType2 = new Biome(Biome.biomeArchetype.marsh);
            Biome newLocalityType3 = new Biome(Biome.biomeArchetype.woodlands);
            Biome newLocalityType4 = new Biome(Biome.biomeArchetype.flatlands);
            Biome newLocalityType5 = new Biome(Biome.biomeArchetype.desert);
            debugSeas.Add(newLocalityType);
            debugWetlands.Add(newLocalityType2);
            debugForests.Add(newLocalityType3);
            debugPlains.Add(newLocalityType4);
            debugDeserts.Add(newLocalityType5);
            // Also records all fifteen biomes on plane 0 of the current world, not on the plane
            // argument.
            Root.staticRoot.currentWorld.planes[0].debugBiomesList.AddMany(newLocalityType, newLocalityType2, newLocalityType3, newLocalityType4, newLocalityType5);
        }


        // Random offsets shift where the noise is sampled, so each run yields a different map.
        float tempOffsetX = UnityEngine.Random.Range(0f, 1000f);
        float tempOffsetY = UnityEngine.Random.Range(0f, 1000f);
        // Coordinates are divided by the zoom before sampling; a larger divisor spreads features
        // over more tiles, and for elevation Root's jaggedness setting sets this divisor.
        float zoomX = 10;
        float zoomY = Root.staticRoot.elvationJaggedness;
        for (float x = 0; x < worldSize; x = x + BasicRules.stepSize)
        {
            for (float y = 0; y < worldSize; y = y + BasicRules.stepSize)
            {
                //use perlin noise to generate tiles

                float sampleTempX = (x + tempOffsetX) / zoomX;
                float sampleTempY = (y + tempOffsetX) / zoomX;
                float sampleTemp = Mathf.PerlinNoise(sampleTempX, sampleTempY);

                float sampleHeightX = (x + tempOffsetY) / zoomY;
                float sampleHeightY = (y + tempOffsetY) / zoomY;
                float sampleHeight = Mathf.PerlinNoise(sampleHeightX, sampleHeightY);

                // Noise samples around 0 to 1 scale to whole percentages; a sample of 0.457
                // truncates to 45.
                ushort temperature = (ushort)(sampleTemp * 100);
                ushort elevation = (ushort)(sampleHeight * 100);

                WorldTile newTile = new WorldTile();
                newTile.address = new Address(x, y);
                newTile.elevation = elevation;
                // Elevation at or under the ocean percentage picks the second sea biome; higher
                // tiles are chosen by temperature.
                if (elevation <= Root.staticRoot.oceanPercent)
                {
                    newTile.landscape = debugSeas[1];
                }
                else if (elevation > Root.staticRoot.oceanPercent)
                {
                    // Bands: 20 or less sea, 21 to 30 wetland, 31 to 60 forest, 61 to 80 plains,
                    // 81 and up desert; temperature is a whole number, so every value lands in one
                    // band, and 45 becomes forest.
                    if (temperature <= 20)
                    {
                        newTile.landscape = debugSeas[0];
                    }
                    else if (temperature <= 30 && temperature >= 21)
                    {
                        newTile.landscape = debugWetlands[0];
                    }
                    else if (temperature >= 31 && temperature <= 60)
                    {
                        newTile.landscape = debugForests[0];
                    }
                    else if (temperature >= 61 && temperature <= 80)
                    {
                        newTile.landscape = debugPlains[0];
                    }
                    else if (temperature >= 81)
                    {
                        newTile.landscape = debugDeserts[0];
                    }
                }
                // Dictionary.Add throws if this address is already present, such as when the same
                // plane is built twice.
                plane.worldTiles.Add(newTile.address, newTile);
            }
        }
    }

    public static void BuildHomeworldCultures(short min, short max)
    {
        short cultureCount = Common.Roll(min, max);
        for (ushort x = 0; x < cultureCount; x++)
        {
            Culture debugCulture = new Culture();
            debugCulture.cultureWords = languageBuilder.GreatBuild();
            debugCulture.cultureName = languageBuilder.cultureName;
            Root.staticRoot.currentWorld.planes[0].cultureGroupsList.Add(debugCulture);
            // The culture name is read before Reset clears the builder for the next culture.
            languageBuilder.Reset();
        }
    }

    public static void BuildHomeworldCulturesWithCultureBuilder(short min, short max)
    {
        min = 2;
        max = 5;
        short cultureCount = Common.Roll(min, max);
        for (ushort x = 0; x <= cultureCount; x++)
        {
            Culture debugCulture = CultureBuilder.BuildCulture(debugWetlands[0], Root.staticRoot.currentWorld.planes[0]);
            Root.staticRoot.currentWorld.planes[0].cultureGroupsList.Add(debugCulture);
            // Each culture goes into both the list and the name-keyed dictionary; a repeated
            // culture name makes Dictionary.Add throw.
            Root.staticRoot.currentWorld.planes[0].cultures.Add(debugCulture.cultureName, debugCulture);
        }
    }

    public static void BuildFactionsDebug(ushort cultureCount)
    {
        // Builds cultureCount factions from the first entries of cultureGroupsList.
        for (ushort x = 0; x < cultureCount; x++)
        {
            Faction debugFaction = new Faction();

            // Indexes by position, so cultureCount must not exceed the number of cultures already
            // in cultureGroupsList.
            debugFaction.baseCulture = Root.staticRoot.currentWorld.planes[0].cultureGroupsList[x];
            debugFaction.factionName = debugFaction.baseCulture.cultureWords.languageName;

            debugFaction.factionHead = Character.RandomCharacter();
            debugFaction.factionHead.characterCulture = debugFaction.baseCulture;
            // The leader's culture is set first because the name is generated from that culture.
            debugFaction.factionHead.characterName = debugFaction.factionHead.characterCulture.GenerateCharacterName();

            Settlement hq = new Settlement();
            hq.ownerName = "City of " + debugFaction.factionHead.characterName;
            // Both coordinates are a RollTen result times the step size, which keeps the
            // settlement on the tile grid spacing.
            hq.address = new Address(Common.RollTen() * BasicRules.stepSize, Common.RollTen() * BasicRules.stepSize);

            debugFaction.factionStuff.settlements.Add(hq);
            Root.staticRoot.currentWorld.factions.Add(debugFaction);
        }
    }
}
