/*
 * Declares an empty scene component and two serializable stacks that pair a count with a Race or
 * Plant and a display name.
 */
using System;
using UnityEngine;
using static BasicRules;

public class WildlifeGrouping : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}

[Serializable]
public class WildlifeStack
{
    public WildlifeStack() { }

    public WildlifeStack(Race raceIn, short countIn)
    {
        assignedRace = raceIn;
        count = countIn;
        // The name is pluralized by appending s, so race fuzzy437 gives fuzzy437s; a null raceIn
        // throws here.
        stackName = raceIn.raceName + "s";
    }

    public WildlifeStack(WildlifeStack cloned)
    {
    }

    public short count;
    public Race assignedRace;
    public string stackName = "unnamed stack";

}

[Serializable]
public class PlantStack
{
    public PlantStack() { }

    public PlantStack(Plant plantIn, short countIn)
    {
        assignedPlant = plantIn;
        count = countIn;
        // Same naming rule as WildlifeStack, built from plantName.
        stackName = plantIn.plantName + "s";
    }

    public short count;
    public Plant assignedPlant;
    public string stackName = "unnamed plant stack";
}
