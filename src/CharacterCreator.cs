/*
 * Drives the character creation screen. Races are copied from Content.racesList on Start, and the
 * selected race and typed name are re-read every frame. The cycle buttons step raceIndex with
 * wraparound, and confirming builds a debug player and switches to the main game.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class CharacterCreator : MonoBehaviour
{
    public int raceIndex = 0;
    public int cultureIndex = 0;
    public string inputName;

    public List<Race> raceList = new List<Race>();
    public List<Culture> cultureList = new List<Culture>();

    public TextMeshProUGUI nameField;
    public TextMeshProUGUI raceDisplay;
    public TextMeshProUGUI cultureDisplay;

    public GameObject randomNameButton;
    public GameObject[] raceCycle;
    public GameObject[] cultureCycle;
    public GameObject[] confirmBackButtons;

    void Start()
    {
        raceList = new List<Race>(Content.racesList.Values);
    }
    
    void Update()
    {
        DisplayRace();
        DisplayCulture();
        ExtractName();
    }

    void ExtractName()
    {
        inputName = (nameField.text);
    }

    void DisplayRace()
    {
        raceDisplay.text = raceList[raceIndex].raceName;
    }

    void DisplayCulture()
    {

    }

    public void CycleRaceForward()
    {
        // Wraps to the start: with three races, index 2 steps to 0.
        if (raceIndex < raceList.Count - 1) { raceIndex++; }
        else { raceIndex = 0; }
    }

    public void CycleRaceBackward()
    {
        // Wraps to the end: with three races, index 0 steps to 2.
        if (raceIndex != 0) { raceIndex--; }
        else { raceIndex = raceList.Count - 1; }
    }

    public void ConfirmButton()
    {
        DebugRandomCharacter();
    }

    void DebugRandomCharacter()
    {
        Root.staticRoot.DebugSetupPlayer();
        // The old hero token is destroyed before SpawnHero creates one for the newly set up
        // player.
        Destroy(Root.staticRoot.boardControl.heroToken);
        Root.staticRoot.boardControl.SpawnHero();
        GUI.metaMenu = GUI.MetaGameMenu.mainGame;
    }

    public void BackButton()
    {
        GUI.metaMenu = GUI.MetaGameMenu.mainMenu;
    }
}
