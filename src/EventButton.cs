/*
 * Drives one reusable choice button that holds either a story option or a combat action. On enable
 * it shows the held item's text and attaches a click listener. On click it hands the item to
 * Storyteller.CalcOutcomes or Combat.ProcessAction. Labelling checks the combat action first, but
 * on click the story option wins when both are set.
 */
using UnityEngine;
using UI = UnityEngine.UI;
using TMPro;

public class EventButton : MonoBehaviour
{
    public CombatAction combatAction;
    public StoryOption option;


    void OnEnable()
    {
        EventLogic();
    }
    void OnDisable()
    {
        ClearActions();
    }

    public void SendAction()
    {
        Debug.Log("SendAction::Firing");
        ResolveLogic();
    }

    private void EventLogic()
    {
        // Runtime listeners are removed before one is added, so re-enabling the button never
        // stacks duplicate SendAction calls. RemoveAllListeners leaves persistent listeners set in
        // the Inspector untouched.
        ClearActions();

        if(combatAction != null)
        {
            this.GetComponentInChildren<TextMeshProUGUI>().text = combatAction.actionName;
            if (this.GetComponent<UI.Button>().onClick.GetPersistentEventCount() != 1)
            {
                this.GetComponent<UI.Button>().onClick.AddListener(() => SendAction());
            }
            
        }
        else if(option != null)
        {
            this.GetComponentInChildren<TextMeshProUGUI>().text = option.optionText;

            if (this.GetComponent<UI.Button>().onClick.GetPersistentEventCount() != 1)
            {
                this.GetComponent<UI.Button>().onClick.AddListener(() => SendAction());
            }
        }
    }

    private void ClearActions()
    {        
        this.GetComponent<UI.Button>().onClick.RemoveAllListeners();
    }

    private void ResolveLogic()
    {
        if(option != null)
        {
            ResolveStory();
        }
        else if(combatAction != null)
        {
            ResolveCombat();
        }
    }

    private void ResolveStory()
    {
        Debug.Log("Resolving...");

        Storyteller.CalcOutcomes(this.option);

    }

    private void ResolveCombat()
    {
        Debug.Log("EventButton::ResolveCombat: " + this.combatAction.actionName);
        Combat.ProcessAction(this.combatAction);
    }

    
}
