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
    /// The null checks only skip assigning null over a field that is already null.
    /// </summary>
    public Requirements(Requirements cloned)
    {
        rank = cloned.rank;

        if (cloned.skillName != null) { skillName = cloned.skillName; }
        if (cloned.tag != null) { tag = cloned.tag; }
        if (cloned.itemType != null) { itemType = cloned.itemType; }
        if (cloned.chamberType != null) { chamberType = cloned.chamberType; }
        address = cloned.address;
        specialObj = cloned.specialObj;
    }

    /// <summary>
    /// The character passes only when every set condition is satisfied. Each non-null field adds
    /// one to the count, and meeting it takes it back off: the skill at rank, the tag among the
    /// character's flags, an equipped item of that name, a room of that type where the character is.
    /// </summary>
    public bool MeetsReq(Character characterIn)
    {
        UInt16 passTest = 0;
        bool passed = false;

        if (skillName != null)
        {
            passTest++;
            if (characterIn.skillSet.ContainsKey(skillName) && characterIn.skillSet[skillName].skillRank >= rank) { passTest--; }
        }

        if (tag != null)
        {
            passTest++;
            if (characterIn.characterFlags.Contains(tag)) { passTest--; }
        }

        if (itemType != null)
        {
            passTest++;
            Armory items = characterIn.weaponSet;
            if (items.equippedChest.itemName == itemType || items.equippedShield.itemName == itemType || items.equippedWeapon.weaponName == itemType) { passTest--; }
        }

        if (chamberType != null)
        {
            passTest++;
            if (characterIn.cityLoc != null && characterIn.cityLoc.rooms.Exists(room => room.chamberType == chamberType)) { passTest--; }
        }

        if (passTest == 0) { passed = true; }

        return passed;

    }

    public object Clone()
    {
        return new Requirements(this);
    }
}
