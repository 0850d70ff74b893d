/*
 * Serializable grid cell holding its biome, address, power values and elevation.
 */
using UnityEngine;
using System;

[Serializable]
public class WorldTile : GameStuff
{
    public Biome landscape;
    public Address address;
    public short power;
    public short neighborPower;
    public ushort elevation;
}
