using System;
using System.Collections.Generic;
using UnityEngine;

/* An encounter is a fight between a group of DeepDudes.
An encounter, therefore, comprises a story and a tactical stage up to 
varying degrees of sophistication.*/
[System.Serializable]
public class Encounter
{
  //Wind up a fight scene:
  public static Encounter currentFight; 
  //This method is for battles against static opponents, against which outcomes occur:
  public Character duelOpponent;
	public bool playerTurn = true;
  public bool playerPresent = true; //giving you the ablility to battle without duking it out.

  public Squad heroSquad = new Squad();

  //Contending factions:
  public List<CombatFaction> teams = new List<CombatFaction>();

  public List<BoardZone> board = new List<BoardZone>(); //dudes' zones of engagement.

  public Encounter()
  {

  }

	/// <summary>
	/// Sets the static currentFight before any setup, so it points at this encounter even if a
	/// later step throws.
	/// </summary>
	public Encounter (List<Character> dudesFightingHero)
  {
    currentFight = this;
    Debug.Log("Setting up fight: hero");

    // The hero squad is filled first because the hero army is keyed by its sergeant's name on the
    // next lines.
    heroSquad.DebugSetupHeroSquad();

    Army heroArmy = new Army();
    CombatFaction heroFaction = new CombatFaction();
    heroArmy.AddToArmy(heroSquad);
    // The army name must be set before AddToFaction, since that call uses armyName as the
    // dictionary key.
    heroArmy.armyName = heroSquad.sergeant.characterName;
    heroFaction.AddToFaction(heroArmy);

    Debug.Log("Setting up fight: enemies");
    Squad newSquad = new Squad(dudesFightingHero);
    Army squadPlatoon = new Army();
    CombatFaction squadFaction = new CombatFaction();
    squadPlatoon.AddToArmy(newSquad);
    squadFaction.AddToFaction(squadPlatoon);

    // An empty list throws here; the enemy Squad constructor has already needed at least one
    // fighter to pick a sergeant.
    duelOpponent = dudesFightingHero[0];

    Debug.Log($"{newSquad.sergeant.characterName}'s squad: {newSquad.fighters.Count} combatants");
    // Order matters: the hero faction is teams[0] and the enemies are teams[1].
    teams.AddMany(heroFaction, squadFaction);

    SetupBoard();
  }

	public Encounter (List<CombatFaction> belligerents)
	{
		currentFight = this;
		// The faction list is cloned so later edits to teams leave the caller's list unchanged.
		teams = belligerents.CloneList();

		Initialize();
	}

	void Initialize ()
	{
		SetupBoard();
		DebugSetup();
	}

	void SetupBoard ()
	{
    // Builds zones numbered 1 to 10, so board[0] holds zone 1; a zone's index is always its number
    // minus one.
    for (short i = 1; i < 11; i++)
    {
      BoardZone zone = new BoardZone();
      zone.zone = i;
      zone.fighters = new List<Character>();
      board.Add(zone);
    }
	}

  public void DebugSetup ()
  {
    //used for unity state QA's needs.
    Root.playerFocus = Root.PlayerActivity.combat;

    // These squads are built locally and never stored on the encounter.
    var squadOne = new Squad();
    squadOne.AddToSquad(Root.heroStatic);

    var opponent = Character.RandomCharacter();
    duelOpponent = opponent;
    var squadTwo = new Squad();
    squadTwo.AddToSquad(opponent);
    
  }

}


[System.Serializable]
public class CombatFaction
{
  public Character general; //highest authority among captains.
  public string factionName = "factionName";
  public Dictionary<string, Army> armies = new Dictionary<string, Army>();

  public CombatFaction ()
  {}

  public CombatFaction (List<Army> armiesIn)
  {
    AddToFaction(armiesIn);
  }

  /// <summary>
  /// Armies are keyed by armyName, so two distinct armies with the same name make Dictionary.Add
  /// throw; the ContainsValue check only skips the same instance.
  /// </summary>
  public void AddToFaction (Army armyIn)
  {
    if (!armies.ContainsValue(armyIn))
    {
      armies.Add(armyIn.armyName, armyIn);
    }
  }

  public void AddToFaction (List<Army> armiesIn)
  {
    foreach (Army army in armiesIn)
    {
      AddToFaction(army);
    }
  }
}


[System.Serializable]
public class Army
{
  //These represent an AI platoon.
  public Character captain; //higher than sergeance, lower than general (see CombatFaction above).
  public string armyName = "armyName";
  public Dictionary<string, Squad> squadsList = new Dictionary<string, Squad>();

  //Constructors:
  public Army ()
  {}
  public Army (List<Squad> squadsIn)
  {
    foreach (Squad squad in squadsIn)
    {
      AddToArmy(squad);
    }
  }

  /// <summary>
  /// Squads are keyed by squadName; a second squad left at the default "squadName" throws on Add.
  /// </summary>
  public void AddToArmy (Squad unitIn)
  {
    if (!squadsList.ContainsValue(unitIn))
    {
      squadsList.Add(unitIn.squadName, unitIn);
    }
  }
}

[System.Serializable]
public class Squad
{
  public Character sergeant; //the dude w/ the most ranks, in charge of the group.
  public string squadName = "squadName";
  public short debugunitCap = 10;
  public Dictionary<string, Character> fighters = new Dictionary<string, Character>();

  public Squad ()
  {}

  public Squad (List<Character> fightersIn)
  {
    AddToSquad(fightersIn);
    // Needs at least one fighter; the sergeant is drawn from the fighters, so the squad name
    // follows whoever is picked.
    sergeant = fighters.RandomThing();
    squadName = $"{sergeant.characterName}'s Squad";
  }

  public void AddToSquad (List<Character> fightersIn)
  {
    foreach (Character fighter in fightersIn)
    {
      if (!fighters.ContainsValue(fighter))
      {
        AddToSquad(fighter);
      }
    }
  } 
  /// <summary>
  /// Keyed by characterName, so two different characters with the same name make Add throw.
  /// </summary>
  public void AddToSquad (Character characterIn)
  {
    if (!fighters.ContainsValue(characterIn))
    {
      fighters.Add(characterIn.characterName, characterIn);
    }
  }

  public void DebugSetupHeroSquad()
  {
    // Adding the hero is skipped if that same instance is already present, so calling this twice
    // is harmless.
    AddToSquad(Root.heroStatic);
    sergeant = Root.heroStatic;
    squadName = "Your Squad";
  }
}
