using System.Collections.Generic;
using UnityEngine;

/* This is a GameStuff variant so it inherits ServeStream BUT this is for the tasklist for its
 * chamber classes, DO NOT call these from Regional
 */
[System.Serializable]
public class Structure : GameStuff, IClone
{
    public string structureName = "structureName";
    public string structureType = "structureType"; //blacksmith, storage, factory
    public List<Chamber> rooms = new List<Chamber>();
    public string ownerName = "ownerName";

    public Structure()
    {

    }

    /// <summary>
    /// Rooms are cloned element by element, but ownerName is not copied and keeps its default.
    /// </summary>
    public Structure(Structure originStructure)
    {
        structureName = originStructure.structureName;
        structureType = originStructure.structureType;
        rooms = Extensions.CloneList(originStructure.rooms); /*ExtensionMethods*/
    }

    /// <summary>
    /// AddMany is given true for the incoming chambers.
    /// </summary>
    public Structure(string name, List<Chamber> chambersIn)
    {
        structureName = name;
        rooms.AddMany(chambersIn, true);
    }

    public object Clone()
    {
        return new Structure(this);
    }
}
