/*
 * Holds one weapon's name, linked skill, description, damage profile and perks. It can create
 * weapons from a named archetype or at random through WeaponBuilder.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Weapon
{
    public string weaponName;
    public string attachedSkillRef;
    public string weaponDesc;
    public DamageProfile damageType;
    public SkillPerk weaponClassPerk;
    /// <summary>
    /// Keyed by perk name, so each perk appears once and WeaponBuilder raises the rank of a repeat
    /// instead of adding it again.
    /// </summary>
    public Dictionary<string, SkillPerk> additionalPerks = new Dictionary<string, SkillPerk>();

    /// <summary>
    /// Filled by WeaponBuilder with DebugReadout strings such as "Reach, 2" for inspection.
    /// </summary>
    public List<string> debugPerks = new List<string>();

    public Weapon()
    {

    }

    /// <summary>
    /// Copies name, description, skill and damage, shares weaponClassPerk with the source and
    /// keeps its own copy of the additional perks.
    /// </summary>
    public Weapon(Weapon cloned)
    {
        weaponName = cloned.weaponName;
        weaponDesc = cloned.weaponDesc;
        additionalPerks = cloned.additionalPerks.ShallowCopy();
        attachedSkillRef = cloned.attachedSkillRef;
        damageType = cloned.damageType;
        weaponClassPerk = cloned.weaponClassPerk;
    }

    public Weapon BuildWeaponType(string genericBase)
    {

        Weapon constructionSite = null;

        // A known archetype name gives a plain clone of it with no points spent. Any other name
        // gets a random weapon built with a culture's tags.
        if (WeaponBuilder.weaponArchtypes.ContainsKey(genericBase))
        {
            constructionSite = WeaponBuilder.weaponArchtypes[genericBase].Clone();
        }
        else
        {
            constructionSite = WeaponBuilder.BuildRandom();
        }

        return constructionSite;
    }

    public Weapon ForgeWeapon(string baseWeapon)
    {
        Weapon constructionSite;

        constructionSite = WeaponBuilder.BuildRandom();


        return constructionSite;
    }

    public Weapon Clone()
    {
        return new Weapon(this);
    }


}
