/*
 * Runs the main menu's new, save, load, return and quit buttons. Return and save are only shown
 * once Root.heroStatic exists. New and load both switch GUI to the main game after rebuilding or
 * loading the world.
 */
using UnityEngine;
using TMPro;

public class MainMenu : MonoBehaviour
{
    public GameObject returnButton;
    public GameObject saveButton;
    public TextMeshProUGUI saveCaption;

    void Update()
    {
        if (Root.heroStatic == null)
        {
            returnButton.SetActive(false);
            saveButton.SetActive(false);
        }
        else
        {
            returnButton.SetActive(true);
            saveButton.SetActive(true);
        }

    }

    private void OnEnable()
    {
        saveCaption.text = "Save";
    }

    public void NewButton()
    {
        CreateWorld();
        GUI.metaMenu = GUI.MetaGameMenu.mainGame;
    }

    /// <summary>
    /// Clears stored data, builds dynamic content, sets up the player, then lays out the board
    /// before placing tokens, in that order.
    /// </summary>
    private void CreateWorld()
    {
        Debug.Log("Building new world");
        Root.fileStream.ClearData();
    
        Content.BuildDynamic();
    
        Root.staticRoot.DebugSetupPlayer();
    
        Root.staticRoot.boardControl.SetBoard();
        Root.staticRoot.boardControl.SetTokens();
    }

    public void SaveButton()
    {
        Root.fileStream.Save();
        saveCaption.text = "Game Saved";
    }

    public void LoadButton()
    {
        Debug.Log("Load button clicked");
        Root.fileStream.LoadAll();
        GUI.metaMenu = GUI.MetaGameMenu.mainGame;
        // Requires a scene object named "Main Camera" that carries CameraControl, since
        // GameObject.Find returns null otherwise.
        GameObject.Find("Main Camera").GetComponent<CameraControl>().ResetCam();
    }

    public void ExitButton()
    {
        Application.Quit();
    }

    public void ReturnButton()
    {
        GUI.metaMenu = GUI.MetaGameMenu.mainGame;
    }
}
