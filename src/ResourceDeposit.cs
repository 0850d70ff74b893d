using UnityEngine;

/// <summary>
/// Each biome should have a list of generic resource types. The actual resource present in a cell's resource
/// object will be rolled randomly by adding a resource from the pool first, then adding it to its ancestor types
/// from herein.
/// The chance of finding the resource in a particular cell will be:
/// 1) determined by the required biome for that resource
/// 2) if the appearance table enumerates base resources
/// </summary>

public class ResourceDeposit :GameStuff
{
    /// <summary>
    /// A named resource and its density.
    /// </summary>
    public string depositName;
    public short density;
    public Item resource;
}
