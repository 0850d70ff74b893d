using UnityEngine;

/* Retains metadata like key filepaths */

//Singleton
public class MetaGame : ScriptableObject
{
    /// <summary>
    /// Static, so shared across all instances and scenes.
    /// </summary>
    public static string continueCharFile;
    public static string continueWorldFile;

    public MetaGame()
    {

    }

}
