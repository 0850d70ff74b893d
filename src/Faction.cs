using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Faction : IReference
{
  public string factionName = "factionName";
  public string factionDesc = "factionDesc";
  public string factionType = "general"; //strings don't scale (this variable will make more sense 
                                  //when the game advances).
  public short factionPrestige;
  public List<Character> members = new List<Character>();
  public Character factionHead;
	public Culture baseCulture; //culture consists of a list of data + an Elements value.
  public FactionAssets factionStuff = new FactionAssets(); //contains a list of 
                                        //settlement ids, and a list of est. structure ids.

  public DeepDescription factionDeep = new DeepDescription();
  /// <summary>
  /// These three getters are what the class exposes through IReference.
  /// </summary>
  public string GetName ()	{return factionName;}
  public string GetDesc ()	{return factionDesc;}
  public DeepDescription GetDeep ()	{return factionDeep;}

  public Faction ()
  {
  }

}

public static class FactionBuilder
{
    /// <summary>
    /// Returns a Faction with only its field defaults set.
    /// </summary>
    public static Faction BuildFaction ()
    {
      return new Faction();
    }
}


[Serializable]
public class FactionAssets
{
    public List<Settlement> settlements = new List<Settlement>();
    public List<Structure> structures = new List<Structure>();

    /* These lists are:
    -Added to at creation. In this class.
    - Edited when new structures or settlements are created, and owned by the members.*/
}


[Serializable]
public class GameStuff
{
  public GameStuff (){}
}

[Serializable]
public class Outside : GameStuff
{
  public Outside () {}
}
