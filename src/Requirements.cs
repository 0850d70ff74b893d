using System;
using UnityEngine;

public class Requirements : IClone
{
    public UInt16 rank;
    public string skillName;
    public string tag;
    public string itemType;
    public string chamberType;
    public Vector2 address;
    public GameStuff specialObj;

    public Requirements() { }

    public Requirements(UInt16 rankIn, string skillIn, string tagIn, string itemTypeIn, string chamberTypeIn)
    {

        rank = rankIn;
        skillName = skillIn;
        tag = tagIn;
        itemType = itemTypeIn;
        chamberType = chamberTypeIn;
    }

    /// <summary>
    /// The copy leaves address and specialObj at their defaults. The null checks only skip
    /// assigning null over a field that is already null.
    /// </summary>
    public Requirements(Requirements cloned)
    {
        rank = cloned.rank;

        if (cloned.skillName != null) { skillName = cloned.skillName; }
        if (cloned.tag != null) { tag = cloned.tag; }
        if (cloned.itemType != null) { itemType = cloned.itemType; }
        if (cloned.chamberType != null) { chamberType = cloned.chamberType; }
    }

    /// <summary>
    /// The character passes only when every set condition is satisfied. Each non-null field adds
    /// one to the count, and only the skill check can take it back off.
    /// </summary>
    public bool MeetsReq(Character characterIn)
    {
        UInt16 passTest = 0;
        bool passed = false;

        if (skillName != null)
        {
            passTest++;
            // This throws KeyNotFoundException if the character has no skill under skillName.
            if (characterIn.skillSet[skillName].skillRank >= rank) { passTest--; }
        }

        if (tag != null)
        {
            // A tag or item requirement always fails, because nothing here can remove it from the
            // count.
            passTest++;
        }

        if (itemType != null)
        {
            passTest++;
        }

        if (passTest == 0) { passed = true; }

        return passed;

    }

    public object Clone()
    {
        return new Requirements(this);
    }
}
