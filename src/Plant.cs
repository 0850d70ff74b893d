using System.Collections.Generic;
using UnityEngine;

//I think this will have to be a high level type

[System.Serializable]
public class Plant : GameStuff
{
    /// <summary>
    /// Built by PlantBuilder, which fills size, humidity, tags and name.
    /// </summary>
    public string plantName = "unnamed plant";
    public string plantDesc = "plant description";
    public string plantCategory = "plant category";
    public List<string> plantTags = new List<string>();
    /// <summary>
    /// Both entries are set to the same rolled value by PlantBuilder.
    /// </summary>
    public ushort[] plantSize = new ushort[2]; //min, max
    public ushort humidityMin;
    public ushort humidityMax;
}
