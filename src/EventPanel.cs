/*
 * Shows the encounter panel's texts and refills its choice buttons every frame from global game
 * state. On the event screen it shows the story captured at enable time, with one button per
 * option of the active element. In combat it shows the duel intro or the texts Combat publishes.
 * It offers the universal combat actions on the player's turn and the defensive ones otherwise.
 * Disabling blanks all three texts and hides every button.
 */
using UnityEngine;
using TMPro;

public class EventPanel : MonoBehaviour
{
    public TextMeshProUGUI captionDislay;
    public TextMeshProUGUI textDisplay;
    public TextMeshProUGUI synopsisDisplay;

    public GameObject[] dynamicButtons;

    public GameObject nextButton;
    public GameObject backButton;

    public StoryBook activeTale;

    public static Action chosenAction;

    void Start()
    {
        textDisplay.text = "EVENT";
        synopsisDisplay.text = "SYNOPSIS";
    }

    void Update()
    {
        // Runs every frame, so the texts and buttons always follow Root.playerFocus and
        // Combat.playerTurn without any event from those systems.
        DisplayStoryText();
        DisplayOptionsRootLogic();
        DebugDisplayCombat();
    }

    private void OnEnable()
    {
        // The active story is captured on enable; DisplayStoryText and DisplayStoryOptions read
        // this copy.
        activeTale = Storyteller.activeStory;

        DebugDisplayCombat();
    }

    private void DebugDisplayCombat()
    {
        if (Root.playerFocus == Root.PlayerActivity.combat)
        {

            captionDislay.text = "Combat";

            // Until Combat.introComplete is set, the intro line is rebuilt from the current
            // character's equipped weapon and the opponent of Encounter.currentFight. Both must be
            // set when combat begins.
            if(Combat.introComplete == false)
            {
                textDisplay.text = string.Format("You ready your {0} and square off against {1}",
                    Root.staticRoot.currentCharacter.playerCharacter.weaponSet.equippedWeapon.weaponName, Encounter.currentFight.duelOpponent.characterName);
            }
            else
            {
                textDisplay.text = Combat.mainText;
                synopsisDisplay.text = Combat.summary;
                captionDislay.text = Combat.caption;
            }
        }

    }

    private void OnDisable()
    {
        ResetPanel();
    }

    

    private void ResetPanel()
    {
        captionDislay.text = "";
        textDisplay.text = "";
        synopsisDisplay.text = "";

        ClearButtons();
    }

    private void ClearButtons()
    {
        // Clearing both fields, not just deactivating, keeps a reused button from labelling itself
        // with a stale option or action when it is turned back on.
        for(short i = 0; i < dynamicButtons.Length; i++)
        {
            dynamicButtons[i].GetComponent<EventButton>().option = null;
            dynamicButtons[i].GetComponent<EventButton>().combatAction = null;
            dynamicButtons[i].SetActive(false);
        }
    }

    

    private void DisplayStoryText()
    {
        if (Root.playerFocus == Root.PlayerActivity.eventScreen)
        {
            captionDislay.text = activeTale.storyName;
            textDisplay.text = activeTale.activeElement.text;
            synopsisDisplay.text = activeTale.activeElement.summary;
        }
    }

    private void DisplayStoryOptions()
    {
        // dynamicButtons must hold at least as many buttons as the element has options, because
        // each option takes the button at its own index.
        for(short i = 0; i < activeTale.activeElement.optionsList.Count; i++)
        {
            dynamicButtons[i].GetComponent<EventButton>().option = activeTale.activeElement.optionsList[i];
            dynamicButtons[i].SetActive(true);
        }
    }

    private void DisplayOptionsRootLogic()
    {
        // Each frame every button is switched off and the needed ones back on. In Unity that fires
        // EventButton's OnDisable and OnEnable again, so labels and listeners are rebuilt every
        // frame from the fields set below.
        ClearButtons();

        if (Root.playerFocus == Root.PlayerActivity.combat)
        {
            if(Combat.playerTurn)
            {
                DisplayCombatOptions();
            }
            else
            {
                DisplayCombatReactions();
            }

            
        }
        else if (Root.playerFocus == Root.PlayerActivity.eventScreen)
        {
            DisplayStoryOptions();
        }
        else
        {
            return;
        }
    }

    private void DisplayCombatOptions()
    {
        for (short i = 0; i < BasicRules.universalCombatActions.Count; i++)
        {
            dynamicButtons[i].GetComponent<EventButton>().combatAction = (CombatAction)BasicRules.universalCombatActions[i];
            dynamicButtons[i].SetActive(true);
        }
    }

    private void DisplayCombatReactions()
    {
        for(short i = 0; i < BasicRules.defensiveCombatActions.Count; i++)
        {
            dynamicButtons[i].GetComponent<EventButton>().combatAction = (CombatAction)BasicRules.defensiveCombatActions[i];
            dynamicButtons[i].SetActive(true);
        }
    }

    private void DisplayTownOptions()
    {
        
    }

    private void UpdateLog(string messageIn)
    {
        textDisplay.text = messageIn;
    }
}
