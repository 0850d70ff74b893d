using System.Collections.Generic;
using UnityEngine;

//mostly just worldbuilding now, but this will eventually be more important

[System.Serializable]
public class Region
{
    public string regionName = "regionName";
    public string regionDesc = "regionDesc";
    /// <summary>
    /// The points that make up this region.
    /// </summary>
    public List<Tripoint> points = new List<Tripoint>();
}
