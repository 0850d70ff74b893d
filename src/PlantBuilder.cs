/*
 * Generates random plants. The parameterless BuildPlant picks a category and lets
 * BuildPlant(string) roll size, humidity and resource tags. It then names the plant from
 * BasicRules name patterns and words from the first plane's first dead culture. Category names and
 * size ranges are fixed tables, and tag chances come from BasicRules.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PlantBuilder
{
    public static string[] plantCategories = new string[] { "tree", "herb", "shrub", "ivy", "moss" };
    public static string[] treeNames = new string[] { "hickory", "alder", "ash", "beech", "oak", "holly", "elm", "maple", "walnut", "apple", 
        "orange", "pomegranate", "locust", "pine", "spruce", "magnolia", "juniper", "cypress", "cedar", "aspen", "birch", "chestnut", "gum", "tree" };
    public static string[] leafOptions = new string[] { "wide", "narrow", "stout" };
    public static string[] fruitNames = new string[] { "berry", "nut", "fruit" };
    private static string[] tagsIndex = new string[] { "edibleRepeat", "edibleSingle", "incense", "spice", "timber", "fibrous", "ornamental"  };

    /// <summary>
    /// Each pair is the minimum and maximum passed to Common.Roll for that category's size.
    /// </summary>
    static short[] treeSize = new short[] { 50, 100 };
    static short[] herbSize = new short[] { 0, 5 };
    static short[] shrubSize = new short[] { 3, 25 };
    static short[] ivySize = new short[] { 0, 75 };
    static short[] mossSize = new short[] { 0, 2 };

    public static Plant BuildPlant()
    {
        Plant newPlant = BuildPlant(plantCategories.RandomThing());
        newPlant.plantName = NamePlant(Root.staticRoot.currentWorld.planes[0].deadCultures[0].cultureWords);
        return newPlant;
    }

    public static Plant BuildPlant(string plantType)
    {
        Plant currentPlant = new Plant();

        // Types outside the five categories match no branch, keeping the default category text and
        // a size of 0 and 0.
        if (plantType == "tree")
        {
            currentPlant.plantCategory = "tree";
            currentPlant.plantSize[1] = (ushort)(Common.Roll(treeSize[0], treeSize[1]));
            // Minimum and maximum size get the same rolled value; for example, a tree roll of 72
            // gives plantSize {72, 72}.
            currentPlant.plantSize[0] = currentPlant.plantSize[1];
        }

        if (plantType == "herb")
        {
            currentPlant.plantCategory = "herb";
            currentPlant.plantSize[1] = (ushort)(Common.Roll(herbSize[0], herbSize[1]));
            currentPlant.plantSize[0] = currentPlant.plantSize[1];
        }

        if(plantType == "shrub")
        {
            currentPlant.plantCategory = "shrub";
            currentPlant.plantSize[1] = (ushort)(Common.Roll(shrubSize[0], shrubSize[1]));
            currentPlant.plantSize[0] = currentPlant.plantSize[1];
        }

        if(plantType == "ivy")
        {
            currentPlant.plantCategory = "ivy";
            currentPlant.plantSize[1] = (ushort)(Common.Roll(ivySize[0], ivySize[1]));
            currentPlant.plantSize[0] = currentPlant.plantSize[1];
        }

        if(plantType == "moss")
        {
            currentPlant.plantCategory = "moss";
            currentPlant.plantSize[1] = (ushort)(Common.Roll(mossSize[0], mossSize[1]));
            currentPlant.plantSize[0] = currentPlant.plantSize[1];
        }

        currentPlant.humidityMin = Common.RollTen();
        // A new Plant starts with humidityMax 0, so the maximum is rolled between the rolled
        // minimum and 10.
        if(currentPlant.humidityMax < 10) { currentPlant.humidityMax = (ushort)Common.Roll((short)currentPlant.humidityMin, 10); }
        else { currentPlant.humidityMax = 10; }

        currentPlant.plantTags = AssignTags();

        return currentPlant;
    }

    static List<string> AssignTags()
    {
        List<string> playground = new List<string>();
        // A percentage check against plantResourceBaseChance gives one tag. A second check against
        // plantResourceStackChance can add another.
        if(Common.Roll(1,100) <= BasicRules.plantResourceBaseChance)
        {
            List<string> backpack = tagsIndex.ArrayToList();
            string currentTag = backpack.RandomThing();
            playground.Add(currentTag);
            // Removing the first tag from backpack keeps the second tag different from it.
            backpack.Remove(currentTag);

            if (Common.Roll(1, 100) <= BasicRules.plantResourceStackChance)
            {
                string secondTag = backpack.RandomThing();
                playground.Add(secondTag);
                backpack.Remove(secondTag);
            }
        }
        return playground;
    }

    static string NamePlant(Language suggestedName)
    {
        string pattern = BasicRules.namePattern.RandomThing();
        string direction = BasicRules.directionOptions.RandomThing();
        string colorOrName;
        // Common.CoinFlip chooses between a stock color name and a word generated from the
        // culture's language.
        if (Common.CoinFlip())
        {
            colorOrName = BasicRules.colorNameOptions.RandomThing();
        }
        else
        {
            colorOrName = suggestedName.GenerateThingName();
        }       
        // The last word always comes from treeNames, whatever the plant's category.
        string name = treeNames.RandomThing();

        // The pattern's placeholders 0, 1 and 2 receive the direction, the color or word, and the
        // tree name, in that order.
        return string.Format(pattern, direction, colorOrName, name);
    }
}
