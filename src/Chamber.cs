using UnityEngine;

//used for storing data: subscribing structure to chamber items etc.
//primarily used as a data repository
//will have get/set stuff

/* This is a GameStuff variant so it requires Subscribe and Unsubscribe functions
 * when called. For subscription to an action. Not sure which one Harvest remains attached to.
 * 
 * DO NOT call these functions from Regional class.
 * 
 */

[System.Serializable]
public class Chamber : GameStuff, IClone
{
    public string chamberName = "chamberName";
    public string chamberType = "defaultType"; //storage, junk
    public short quality;
    public string boostedSkill = "boostedSkill";
    public short boostedRank;

    public Chamber()
    {

    }

    /// <summary>
    /// Quality and boost fields keep their defaults.
    /// </summary>
    public Chamber(string name, string type)
    {
        chamberName = name;
        chamberType = type;
    }

    /// <summary>
    /// Copies every field, so a clone matches its origin.
    /// </summary>
    public Chamber(Chamber originChamber)
    {
        chamberName = originChamber.chamberName;
        chamberType = originChamber.chamberType;
        quality = originChamber.quality;
        boostedSkill = originChamber.boostedSkill;
        boostedRank = originChamber.boostedRank;
    }

    public object Clone()
    {
        return new Chamber(this);
    }
}
