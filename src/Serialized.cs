/*
 * Plain containers for world and player state, marked Serializable so each can be saved as one
 * unit. The constructors set nothing, so the lists start empty and the other reference fields
 * start null.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class WorldData
{
    public List<World> planes = new List<World>();
    public List<Faction> factions = new List<Faction>();
    public List<Character> independentCharacters = new List<Character>();
    public List<StoryBook> characterTales = new List<StoryBook>();
    public TimeStamp timeStamp;
    public FactionAssets characterStuff;
    public Faction playerFaction;
    public FactionAssets characterFactionStuff;

    public WorldData()
    {

    }
}

[System.Serializable]
public class CharacterData
{
    public Character playerCharacter;
    public Faction playerFaction;
    public Karma playerKarma;

    public CharacterData()
    {

    }
}
