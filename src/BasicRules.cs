using System;
using System.Collections.Generic;
using UnityEngine;

public static class BasicRules
{
  public static readonly short baseKarmaShift = 100; 
  //297 boons, 50 for each deity. for each increment of (5) in that faction's "favor" value, that deity will
  //provide a modicum of aid to his or her proteges.
  public static readonly short baseKarmaCost = 100; 
  /// <summary>
  /// Counted in new in-game days.
  /// </summary>
  public static short autoSaveRate = 3; //autosave every 3 new days.

  /// <summary>
  /// A blessing applies only between deityMinimum and deityMaximum, here 3 to 5.
  /// </summary>
  public static short deityMinimum = 3; //if faction and deity are above this mark,
  public static short deityMaximum = 5; //deity blesses the team at battle prep (consumes a boon, tho.).

  public static readonly float skillRankGrowthModifier = 10; 
        /*This elimanates the original formula, which placed most chars at level 1 in every skill.
        If a ranker plays their actions right, he or she ranks out and garners the benefits learned at
        later levels.  Each rank they take gives an infos update and gives them a number of add'l benefits
        to be changed.  For now, these are simple number increases.*/

  //worldmap chances (oriented to plant production);
  public static readonly ushort plantResourceBaseChance = 20;
            //there's this chance that the resource will use the defualt health of its plant wholesale. (not currently used)
  public static readonly ushort plantResourceStackChance = 5;
      //outside of the default, each plant has this chance to add a bonus to its outputs.

  public static readonly float stepSize = .32f;
      //This value in the CalcStepAhead Method which moves the player through the game's worldmap.

public static readonly string[] bodyLayout = {"humanoid", "bipedal", "doglike", "equine", "buglike", "serpentine",
                            "centaur", "machine", "birdlike", "quadrupedal"};
      //These are useful primarily for worldgen, but might be reused for shapeshifting abilities in the future.


  //diceSize - Note:
    //d10 is the minimum because it allows for a variety of characters to win combats.
    //it's a sensible, meaningful number people understand.
    //if you want to change it, you'll have to work with numerous summands and divisors to balance the odds of winning.
    //it's not feasible, IMO at first rule iteration.
  public static readonly short diceSize = 10;

  //used at print out time when numbers are sent to the player as feedback to their inputs.
  public static readonly string[] countingNumbers = {"first", "second", "third", "fourth","fifth", "sixth", 
                          "seventh", "eighth", "ninth", "tenth"};

  //generic name options used across Settlement, Monster, and NPC naming routines.
  public static string[] colorNameOptions = {"red", "green", "white", "black", "blue", "hazel", "obsidian" };
  public static string[] directionOptions = {"northern", "southern", "eastern", "western"};
  /// <summary>
  /// Pattern 0 formats as color, direction, glyph, for example "red northern {glyph}"; pattern 1
  /// leaves the color out.
  /// </summary>
  public static string[] namePattern = {"{0} {1} {2}", "{1} {2}"} ; 
      //{0} = color, {1} = direction, {2} = settlement Type glyph;  or " {2}".

  //This determines which assets are programmed into the Actions menu.
  #region ActionAssets

  //Battle Element actions.
  public static List<Action> universalCombatActions = new List<Action> { new CombatAction("Strike", "melee"), new CombatAction("Flee", "Tactics") };
  public static List<Action> defensiveCombatActions = new List<Action> { new CombatAction("Weapon Guard", "melee"),new CombatAction("Dodge", "melee") };

  //Map element actions.
  public static List<Action> universalMapActions = new List<Action> { new MapAction("Travel", "Logistics"),
                                                new MapAction("Visit"),
                                                new MapAction("Shop"),
                                                new MapAction("Home"),
                                                new MapAction("Rest", new Requirements(
                                    rankIn: 0, skillIn: null, tagIn: "characterOwned",
                                    itemTypeIn: null, chamberTypeIn: "bedroom"))
                                    }; 
                        //REQUIREMENTS:
                                    //skillUid added, but not in action yet.
                                    //characterStatus uid == "characterOwned"
                                    //storyStatusUid = null
                                    //structType == "bedroom"
  #endregion

  #region EnumData

  public enum layerMasks {tile, settlement, character};
  /// <summary>
  /// debug is -1 so the default enum values start at north = 0; input code uses debug to mean no
  /// command.
  /// </summary>
  public enum Direction{debug = -1, north, south, east, west, northeast, northwest, southeast, southwest, wait}
        /*Direction (a.k.a., "states") are used to allow the player to access regional content by walking,
        lands, in cities, or interiors.*/

  #endregion

}
