/*
 * Serializable container for one world's contents. It answers IReference by returning its own
 * name, description and DeepDescription fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class World : IReference
{

    //World building

    public string GetName()
    {
        return worldName;
    } //IReferences method

    public string GetDesc()
    {
        return worldDesc;
    } //IReferences method

    public DeepDescription GetDeep()
    {
        return worldDeep;
    } //IReferences method

    public string worldName = "worldName";

    public string worldDesc = "wordDesc";

    /// <summary>
    /// Name-keyed culture lookup; duplicate names make Dictionary.Add throw.
    /// </summary>
    public Dictionary<string, Culture> cultures = new Dictionary<string, Culture>();
    public DeepDescription worldDeep = new DeepDescription();

    public List<Pantheon> beliefSets = new List<Pantheon>();

    public List<Region> regions = new List<Region>();

    public List<Culture> cultureGroupsList = new List<Culture>();

    public List<Culture> deadCultures = new List<Culture>();

    /// <summary>
    /// Keyed by tile address; WorldBuilder.BuildTiles adds one entry per grid point with
    /// Dictionary.Add, so each address must be unique.
    /// </summary>
    public Dictionary<Address, WorldTile> worldTiles = new Dictionary<Address, WorldTile>();

    public List<Race> dynamicPlayerRaces = new List<Race>();

    public List<Biome> debugBiomesList = new List<Biome>();

}
