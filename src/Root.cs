/*
 * Persistent scene root that owns the current world and player data and exposes them through
 * static fields. Awake registers the instance and builds fixed content. Start then either loads
 * saved files or builds dynamic content, a random player, the board and tokens, and finally shows
 * the GUI. While enabled, it listens for movement, story and combat broadcasts: it rolls for
 * bandit encounters, hands stories to the storyteller and switches focus to combat.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using System.IO;


public class Root : MonoBehaviour
{
    public enum PlayerActivity { worldMap, combat, eventScreen };


    public float elvationJaggedness = 10;
    public short oceanPercent = 32;
    public static Root staticRoot;
    public GameObject guiRoot;
    public BoardControl boardControl;
    public WorldData currentWorld = new WorldData();
    public CharacterData currentCharacter = new CharacterData();

    public bool debugRandomCharacter = true;

    public static PlayerActivity playerFocus = PlayerActivity.worldMap;

    //Debugging
    public bool debugging;
    public ushort cultureCountDebug = 3;
    public string debugPlayerActEnum = "";
    public bool contentBuildDynamic = false;


    public List<Weapon> weaponListDebug = new List<Weapon>();

    public static IO fileStream = new IO();
    public static Character heroStatic;
    public static Faction heroFactionStatic;
    public static Karma heroKarmaRef;
    /// <summary>
    /// Threshold checked against Common.RollTen in DebugCalcEncounter; only a roll below this value
    /// can start an encounter.
    /// </summary>
    public static short debugFightChance = 2;

    void Awake()
    {
        // Keeps this object alive across scene loads, so the static references set below stay
        // valid.
        DontDestroyOnLoad(this);

        staticRoot = this;
        Debug.Log("Root waking");

        Content.BuildFixed();


    }

    void Start()
    {
        // Initialize File Locations
        IO.worldFile = Application.persistentDataPath + "/world.wind";
        IO.characterFile = Application.persistentDataPath + "/character.leaf";


        if (boardControl == null)
        {
            boardControl = this.GetComponent<BoardControl>();
        }

        // Both branches end on the main game menu, but only the new-game branch creates a player,
        // so only there does DebugSetupPlayer set heroStatic.
        if (fileStream.FilesExist())
        {
            //Load saved game
            fileStream.LoadAll();
            GUI.metaMenu = GUI.MetaGameMenu.mainGame;
        }
        else
        {
            //Build new game
            Content.BuildDynamic();
            DebugSetupPlayer();
            boardControl.SetBoard();
            boardControl.SetTokens();
            GUI.metaMenu = GUI.MetaGameMenu.mainGame;
        }
        guiRoot.SetActive(true);
    }

    void Update()
    {
    }

    void OnEnable()
    {
        // Each subscription is removed in OnDisable, so enabling the object again does not
        // register a handler twice.
        Common.BasicMoveBroadcast += DebugCalcEncounter;
        Common.StoryBookBroadcast += TellStory;
        Common.CombatBeginBroadcast += DebugCombatBegin;
    }

    void DebugCalcEncounter(GameObject hero)
    {
        // Encounters are checked only on the first plane, at the tile indexed by the hero's world
        // location, and also need at least one plant there.
        WorldTile here = staticRoot.currentWorld.planes[0].worldTiles[heroStatic.worldLoc];
        if (Common.RollTen() < debugFightChance && here.landscape.plants.Count > 0)
        {
            Common.FireStoryFlare(BanditEncounterAssets.BuildBanditEncounter(here));
        }
    }

    void DebugCombatBegin(Encounter fight)
    {
        Debug.Log("Root combat flare received");
        playerFocus = PlayerActivity.combat;
    }

    void OnDisable()
    {
        Common.BasicMoveBroadcast -= DebugCalcEncounter;
        Common.StoryBookBroadcast -= TellStory;
        Common.CombatBeginBroadcast -= DebugCombatBegin;
    }

    void TellStory(StoryBook tale)
    {
        Debug.Log(string.Format("Story flare detectected: {0}", tale.storyName));
        Storyteller.SetStory(tale);
    }
        
    public void DebugSetupPlayer()
    {
        currentCharacter = new CharacterData();
        currentCharacter.playerCharacter = Character.RandomCharacter();
        // The race is replaced after random generation but the culture is left as rolled, so the
        // weapon below comes from that random culture's traditional weapons.
        currentCharacter.playerCharacter.characterRace = Content.racesList["Human"].Clone();
        currentCharacter.playerCharacter.weaponSet.equippedWeapon = currentCharacter.playerCharacter.characterCulture.traditionalWeapons.RandomThing().Clone();
        // Picks a random belief set on the first plane, then a random deity within it, and stores
        // only the deity's name.
        currentCharacter.playerCharacter.patronDeityRef = (Extensions.RandomThing(Extensions.RandomThing(currentWorld.planes[0].beliefSets).deities).deityName);
        currentCharacter.playerCharacter.onWorldMap = true;
        currentWorld.playerFaction = new Faction();
        currentWorld.playerFaction.factionHead = currentCharacter.playerCharacter;
        // heroStatic is assigned last, so static readers see the fully equipped character.
        heroStatic = currentCharacter.playerCharacter;
    }
}
