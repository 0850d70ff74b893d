/*
 * Saves and loads the game as two binary files under Application.persistentDataPath: world.wind
 * holds the current WorldData and character.leaf bundles the hero, faction and karma. Saving
 * writes world then character and records continue names in MetaGame. LoadAll clears the board and
 * current data, deserializes both files into Root's static state and restores the clock. Only then
 * does it rebuild the board and tokens from the loaded data.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;


[System.Serializable]
public class IO
{ 
    /// <summary>
    /// Read by the parameterless LoadAll and by FilesExist.
    /// </summary>
    public static string worldFile;
    public static string characterFile;

    public IO()
    {
    }
    /// <summary>
    /// Loads only the world file; character data is left as it is.
    /// </summary>
    public IO(string loadFile)
    {
        LoadWorld(loadFile);
    }


    public void Save()
    {
        SaveWorld();
        SaveCharacter();
    }

    /// <summary>
    /// FileMode.Create overwrites any earlier save at the same path.
    /// </summary>
    public void SaveCharacter()
    {
        string dir = Application.persistentDataPath + "/";
        CharacterData merge = new CharacterData();
        merge.playerCharacter = Root.heroStatic;
        merge.playerFaction = Root.heroFactionStatic;
        merge.playerKarma = Root.heroKarmaRef;

        string fileName = "character";
        string path = dir + fileName + ".leaf";
        MetaGame.continueCharFile = Root.heroStatic.characterName;

        BinaryFormatter formatter = new BinaryFormatter();
        FileStream stream = new FileStream(path, FileMode.Create);
        formatter.Serialize(stream, merge);
        stream.Close();

    }

    public void SaveWorld()
    {
        string dir = Application.persistentDataPath + "/";
        WorldData merge = Root.staticRoot.currentWorld;
        // Stamps the current time into the world data before writing, so LoadWorld can restore the
        // clock.
        merge.timeStamp = Time.GetTime();

        string fileName = "world";
        string path = dir + fileName + ".wind";
        MetaGame.continueWorldFile = Root.staticRoot.currentWorld.planes[0].worldName;

        BinaryFormatter formatter = new BinaryFormatter();
        FileStream stream = new FileStream(path, FileMode.Create);
        formatter.Serialize(stream, merge);
        stream.Close();

        Debug.Log("File saved: " + fileName + ".wind to " + dir);
    }

    public void LoadAll()
    {
        LoadAll(worldFile, characterFile);
    }
    /// <summary>
    /// Clearing happens before loading so DeleteToken removes the old tokens, and SetBoard and
    /// SetTokens run last so they build from the newly loaded data. The names actually loaded are
    /// always "world" and "character".
    /// </summary>
    public void LoadAll(string worldFile, string characterFile)
    {
        if (!FilesExist())
        {
            Debug.LogError("IO::Load: No Such file: " + worldFile);
            return;
        }
        Debug.Log("Clearing current files...");
        ClearData();

        Debug.Log("Loading all files...");
        worldFile = "world";
        characterFile = "character";

        LoadWorld(worldFile);
        LoadCharacter(characterFile);

        Debug.Log("Files loaded, setting board...");
        Root.staticRoot.boardControl.SetBoard();
        Root.staticRoot.boardControl.SetTokens();
        Debug.Log("Board set complete");
    }
    /// <summary>
    /// True only when both paths held in the static worldFile and characterFile fields exist.
    /// </summary>
    public bool FilesExist()
    {
        short filesFound = 0;
        if (File.Exists(worldFile))
        {
            filesFound++;
        }
        if (File.Exists(characterFile))
        {
            filesFound++;
        }
        if (filesFound == 2)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Raises ClearBoard, which destroys every MonoControl token, then replaces the world and
    /// character data with empty instances.
    /// </summary>
    public void ClearData()
    {
        Common.ClearBoard();
        Root.staticRoot.currentWorld = new WorldData();
        Root.staticRoot.currentCharacter = new CharacterData();
    }

    public void LoadWorld(string fileName)
    {
        Debug.Log("Loading world...");
        string path = Application.persistentDataPath + "/" + fileName + ".wind";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using FileStream stream = new FileStream(path, FileMode.Open);
            Root.staticRoot.currentWorld = (WorldData)formatter.Deserialize(stream);
            stream.Close();

            Debug.Log("File loaded: " + fileName + ".leaf to " + Application.persistentDataPath);
            // Restores the game clock from the saved timestamp once the world is in place.
            Time.SetTime(Root.staticRoot.currentWorld.timeStamp);
        }
        else
        {
            Debug.LogError("IO::Load: No Such file: " + fileName + ".wind");
        }
        Debug.Log("World load complete");
    }

    /// <summary>
    /// A missing file only logs completion, so the hero, faction and karma statics keep their
    /// previous values.
    /// </summary>
    public void LoadCharacter(string fileName)
    {
        Debug.Log("Loading character");
        string path = Application.persistentDataPath + "/" + fileName + ".leaf";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using FileStream stream = new FileStream(path, FileMode.Open);
            CharacterData merge = (CharacterData)formatter.Deserialize(stream);
            Root.staticRoot.currentCharacter = merge;
            Root.heroStatic = merge.playerCharacter;
            Root.heroFactionStatic = merge.playerFaction;
            Root.heroKarmaRef = merge.playerKarma;
            stream.Close();

        }
        Debug.Log("Character load complete");
    }
}
