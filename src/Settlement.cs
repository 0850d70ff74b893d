using System.Collections.Generic;
using UnityEngine;

/* Functions within this class may be called during the same frame without any performance issues */

/**
 * Contains roles, buildings, districts, people, and exports
 * 
 */

[System.Serializable]
public class Settlement : GameStuff, IClone
{
    /// <summary>
    /// ReportLocation converts this address into a board vector.
    /// </summary>
    public Address address;
    public string ownerName = "defaultOwnerName";
    public ushort commandRadius = 1;
    public short cityRadius = 0;
    public short totalPopulation = 1;
    public List<Structure> buildings = new List<Structure>();
    public List<District> districts = new List<District>();
    public List<Item> localCommodities = new List<Item>();
    public List<Item> imports = new List<Item>();
    public List<Item> exports = new List<Item>();

    public Settlement()
    {

    }

    /// <summary>
    /// Copies nothing, so Clone returns a settlement with default values.
    /// </summary>
    public Settlement(Settlement origin)
    {

    }
    
    public void Subscribe()
    {

    }

    public void Unsubscribe()
    {

    }

    public Vector2 ReportLocation()// <- GameStuff function
    {
        return BoardControl.VectorFromAddress(address);
    }

    /// <summary>
    /// Both arguments are ignored; the result is a default settlement.
    /// </summary>
    public static Settlement WorldGenSettlement(string nameIn, Culture dominantCulture)
    {
        return new Settlement();
    }

    public object Clone()
    {
        return new Settlement(this);
    }
}
