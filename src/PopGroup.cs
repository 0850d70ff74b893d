using UnityEngine;

/* Handles group scope within settlement
   For generated populations, calls from settlement to generate individual citizen attributes 
    via character scope
   Reports to Settlement objects

   For example, divide by race and do the following for each race:

   division by race
     two options: single race, or multiple races. This is rare.
   division by culture
     if the pops are multiple races, then assign a culture before assigning race. Rare.
     Otherwise, assign culture after assigning race. Common.
   division by role (assign progression)
     This is almost universal percentages for roles within the settlement.


  For existing pops, construct

 */

[System.Serializable]
public class PopGroup
{
    /// <summary>
    /// One slice of a settlement's people, sharing a race and culture.
    /// </summary>
    public Race groupRace;
    public Culture groupCulture;
    public ushort count;
}
