/*
 * Mirrors global game state into public fields on a component each frame, so the current story,
 * fight and player activity can be watched on the object. Start reads the hero's name once. Update
 * copies the active story and fight, and turns the activity enum into a label. OnEnable, when
 * active is set, builds dynamic content, a test encounter and a random character.
 */
using System.Collections.Generic;
using UnityEngine;

public class Debugger : MonoBehaviour
{
    //Bools
    public bool active = true;
    public bool testStrike = false;
    public bool testingSend = false;

    //Numbers
    public short turn = 0;
    public short swordSkill = 0;

    //Misc
    public string staticName;
    public string localName;
    public string sendText;
    public string debugPlayerActEnum = "";

    //Objects
    public Character dude;
    public Root root;

    public Encounter debugFight;

    public List<CombatFaction> factions = new List<CombatFaction>();
    public List<Army> armies = new List<Army>();
    public List<Squad> squads = new List<Squad>();
    public List<Character> fighters = new List<Character>();
    public List<Biome> biomeDebug = new List<Biome>();

    public StoryBook activeTale;

    void Start()
    {
        // Root.heroStatic must already be set when this runs, or the member access throws a
        // NullReferenceException.
        staticName = Root.heroStatic.characterName;
    }

    void Update()
    {
        void DebugDisplayEnumState()
        {
            switch (Root.playerFocus)
            {
                case Root.PlayerActivity.combat:
                    debugPlayerActEnum = "Combat";
                    break;
                case Root.PlayerActivity.eventScreen:
                    debugPlayerActEnum = "Event";
                    break;
                case Root.PlayerActivity.worldMap:
                    debugPlayerActEnum = "World Map";
                    break;
                // Any activity value not matched above shows as "Error".
                default:
                    debugPlayerActEnum = "Error";
                    break;
            }
        }
        FindStories();
        DebugDisplayEnumState();
        UpdateCombat();
    }

    private void OnEnable()
    {
        if (active)
        {
            Debug.Log("Beginning debug building");
            Content.BuildDynamic();

            // This local hides the field of the same name, so the field is assigned explicitly
            // through this below.
            Encounter debugFight = new Encounter();
            debugFight.DebugSetup();
            this.debugFight = debugFight;

            Debug.Log("Building random character");
            dude = Character.RandomCharacter();

            Debug.Log("Cloning and assigning items");
            Item gambeson = (Item)Content.itemsList["gambeson"].Clone();
            Item sword = (Item)Content.itemsList["sword"].Clone();
        }
    }

    void FindStories()
    {
        // Only non-null stories are copied, so the last story seen stays shown after the active
        // one clears; UpdateCombat keeps the last fight the same way.
        if (Storyteller.activeStory != null)
        {
            activeTale = Storyteller.activeStory;
        }
    }

    void UpdateCombat()
    {
        if (Encounter.currentFight != null)
        {
            debugFight = Encounter.currentFight;
        }
        
    }

    private void OnDisable()
    {

    }
}
