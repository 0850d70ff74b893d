using System.Collections.Generic;
using UnityEngine;

//stores instances of deities
//totally separate from PanthenonBuilder, which uses its rosters instead of instances

[System.Serializable]
public class Pantheon
{
    //tenets can logically construct a character's opinion on events occurring in the game
    //characters in FOV will be triggered to test opinions for events

    //keep track of available tenets

    public Dictionary<string, Deity> deities = new Dictionary<string, Deity>();

    public Pantheon()
    {

    }
}
