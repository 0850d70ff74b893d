using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class District : GameStuff
{
    public string districtName = "district";

    public short totalPop;
    public short health;
    public short order;
    public short security;

    public List<Structure> districtBuildings = new List<Structure>();
    public List<PopGroup> demographics = new List<PopGroup>();

    #region District Population Management
    /// <summary>
    /// Each count is cast to short and added in short arithmetic, so totals above 32767 wrap
    /// negative without an error.
    /// </summary>
    public short CountPop() //Counts all of the population in all demographics.
    {
        totalPop = 0;
        foreach (PopGroup currentGroup in demographics)
        {
            totalPop += (short)currentGroup.count;
        }
        return totalPop;
    }

    /// <summary>
    /// Returns bool if a members of a certain culture and race exists, false if they do not.
    /// </summary>
    /// <param name="groupIn">PopGroup to be queried against.</param>
    public bool PopCheck(PopGroup groupIn)
    {
        // Returns false on an empty demographics list. Race and culture are compared with ==, so
        // for reference types this is a match by identity.
        bool foundOrNah = false;

        foreach (PopGroup group in demographics)
        {
            //For every demographic in the district, check if members of a certain race and culture exist.
            if (groupIn.groupRace == group.groupRace && groupIn.groupCulture == group.groupCulture)
            {
                foundOrNah = true;
                break;
            }
            else
            {
                foundOrNah = false;
            }
        }

        return foundOrNah;
    }

    public District()
    {}
    #endregion
}
