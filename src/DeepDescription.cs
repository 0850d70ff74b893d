/*
 * Declares no fields and its constructor bodies are empty, so Clone returns a fresh, unfilled
 * instance.
 */
using UnityEngine;

[System.Serializable]
public class DeepDescription : GameStuff, IClone
{
    public DeepDescription()
    {

    }

    public DeepDescription(DeepDescription origin)
    {

    }

    public DeepDescription(object somethingIn)
    {

    }

    public object Clone()
    {
        return new DeepDescription(this);
    }
}
