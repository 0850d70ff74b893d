/*
 * Switches whole UI sections on and off each frame from three pieces of shared static state:
 * Root.playerFocus, metaMenu and gameMenu. Button handlers only change metaMenu or gameMenu, and
 * DisplayLogic applies the change on the next frame. On the world map it shows one of main menu,
 * game boxes or character builder, and at most one of the four side panels. In combat or on the
 * event screen it only shows the encounter box. A pending story in Storyteller.activeStory moves
 * the player focus to the event screen.
 */
using UnityEngine;
using TMPro;
using UI = UnityEngine.UI;

public class GUI : MonoBehaviour
{
    public static MetaGameMenu metaMenu;
    /// <summary>
    /// Static so other panels, such as the deity and inventory close buttons, can reset it to
    /// waiting without holding a reference to this component.
    /// </summary>
    public static GameMenus gameMenu;

    public enum MetaGameMenu
    {
        mainMenu,
        mainGame,
        characterCreator
    }

    public enum GameMenus
    {
        waiting,
        character,
        inventory,
        culture,
        deity
    }

    public GameObject mainMenuBox;
    public GameObject characterBuilder;
    public GameObject encounterBox;
    public GameObject activeGameBoxes;
    public GameObject characterBox;
    public GameObject inventoryBox;
    public GameObject cultureBox;
    public GameObject deityBox;

    public bool debugging;

    void Update()
    {
        DisplayLogic();

        FindStories();
    }

    private void OnEnable()
    {
        
    }

    private void DisplayLogic()
    {
        // Any focus not listed below leaves every box as it was, since the default branch does
        // nothing.
        switch (Root.playerFocus)
        {
            default:
                break;
            case Root.PlayerActivity.worldMap:
                // Menus and side panels are only updated under world-map focus, so they keep their
                // last state while combat or the event screen has focus.
                encounterBox.SetActive(false);

                switch (metaMenu)
                {
                    case MetaGameMenu.mainMenu:
                        mainMenuBox.SetActive(true);

                        activeGameBoxes.SetActive(false);
                        characterBuilder.SetActive(false);
                        break;
                    case MetaGameMenu.mainGame:
                        mainMenuBox.SetActive(false);

                        activeGameBoxes.SetActive(true);

                        characterBuilder.SetActive(false);
                        break;
                    case MetaGameMenu.characterCreator:
                        mainMenuBox.SetActive(false);
                        activeGameBoxes.SetActive(false);
                        characterBuilder.SetActive(true);
                        break;
                }


                // Each named case leaves exactly one of the four panels active, and waiting or any
                // unexpected value turns all four off.
                switch (gameMenu)
                {
                    case GameMenus.waiting:
                        characterBox.SetActive(false);
                        inventoryBox.SetActive(false);
                        cultureBox.SetActive(false);
                        deityBox.SetActive(false);
                        break;
                    case GameMenus.character:
                        characterBox.SetActive(true);

                        inventoryBox.SetActive(false);
                        cultureBox.SetActive(false);
                        deityBox.SetActive(false);
                        break;
                    case GameMenus.inventory:
                        inventoryBox.SetActive(true);

                        characterBox.SetActive(false);
                        cultureBox.SetActive(false);
                        deityBox.SetActive(false);
                        break;
                    case GameMenus.culture:
                        cultureBox.SetActive(true);

                        characterBox.SetActive(false);
                        deityBox.SetActive(false);
                        inventoryBox.SetActive(false);
                        break;
                    case GameMenus.deity:
                        deityBox.SetActive(true);

                        characterBox.SetActive(false);
                        inventoryBox.SetActive(false);
                        cultureBox.SetActive(false);
                        break;
                    default:
                        characterBox.SetActive(false);
                        inventoryBox.SetActive(false);
                        cultureBox.SetActive(false);
                        deityBox.SetActive(false);
                        break;

                }
                break;
            case Root.PlayerActivity.combat:
                encounterBox.SetActive(true);
                break;
            case Root.PlayerActivity.eventScreen:
                encounterBox.SetActive(true);
                break;

        }
    }

    public void MainMenuSwitch()
    {
        metaMenu = MetaGameMenu.mainMenu;
    }

    public void CharacterCreatorSwitch()
    {
        metaMenu = MetaGameMenu.characterCreator;
    }

    public void CharacterBoxSwitch()
    {
        // Pressing the button of the open panel closes it back to waiting. Pressing it while any
        // other panel is open switches to this one, and DisplayLogic then hides the other.
        if(gameMenu == GameMenus.character)
        {
            gameMenu = GameMenus.waiting;        
        }
        else if(gameMenu != GameMenus.character)
        {
            gameMenu = GameMenus.character;
        }
    }

    public void InventoryBoxSwitch()
    {
        if(gameMenu == GameMenus.inventory)
        {
            gameMenu = GameMenus.waiting;
        }
        else if(gameMenu != GameMenus.inventory)
        {
            gameMenu = GameMenus.inventory;
        }
    }

    public void CultureBoxSwitch()
    {
        if(gameMenu == GameMenus.culture)
        {
            gameMenu = GameMenus.waiting;
        }
        else if(gameMenu != GameMenus.culture)
        {
            gameMenu = GameMenus.culture;
        }

    }

    public void DeityBoxSwitch()
    {
        if(gameMenu == GameMenus.deity)
        {
            gameMenu = GameMenus.waiting;
        }
        else if(gameMenu != GameMenus.deity)
        {
            gameMenu = GameMenus.deity;
        }
    }
    private void FindStories()
    {
        // Checked every frame, so focus stays pinned to the event screen while activeStory is
        // non-null, overriding combat or world-map focus.
        if(Storyteller.activeStory != null)
        {
            Root.playerFocus = Root.PlayerActivity.eventScreen;
        }
    }

    public static void SetPanelActive(bool active)
    {
        // Static callers reach the instance through Root.staticRoot.guiRoot, which must carry a
        // GUI component. The change lasts only until the next DisplayLogic pass sets encounterBox
        // again from the focus.
        Root.staticRoot.guiRoot.GetComponent<GUI>().encounterBox.SetActive(active);
    }
}
