/*
 * Tracks one named attribute's rank and XP. Each GrowAttribute call adds one XP. When XP reaches
 * the threshold, the rank rises, the threshold is recomputed from the rank and the race bonus
 * seeds the new XP. Once the rank reaches raceMax it stops rising and XP is held at the threshold.
 * The copy constructor and Clone copy the values into a new instance.
 */
using System;
using UnityEngine;

[Serializable]
public class Attribute : IClone, IReference
{
    public string attributeName = "unnamed attribute";
    public string attributeDesc = "desc";
    public UInt16 attributeRank;
    private Int16 attXP;
    /// <summary>
    /// Starting threshold, used until the first rank-up replaces it with one derived from the rank.
    /// </summary>
    private float attXPThreshold = 10;
    /// <summary>
    /// Default cap; Character.Revise overwrites it with the race's stat cap.
    /// </summary>
    public Int16 raceMax = 30;
    public Int16 raceXPBonus;
    public DeepDescription attDeep = new DeepDescription();


    public Attribute(Attribute clonedIn)
    {
        attributeName = clonedIn.attributeName;
        attributeRank = clonedIn.attributeRank;
        attributeDesc = clonedIn.attributeDesc;
        attXP = clonedIn.attXP;
        attXPThreshold = clonedIn.attXPThreshold;
        raceMax = clonedIn.raceMax;
        raceXPBonus = clonedIn.raceXPBonus;


    }

    public object Clone()
    {
        return new Attribute(this);

    }

    public Attribute()
    {

    }

    public Attribute(string name)
    {
        attributeName = name;

    }

    public Attribute(string nameIn, Int16 raceMaxIn, Int16 raceBonusIn)
    {
        attributeName = nameIn;
        raceMax = raceMaxIn;
        raceXPBonus = raceBonusIn;

    }

    public string GetName()
    {
        return attributeName;
    }

    public string GetDesc()
    {
        return attributeDesc;
    }

    public DeepDescription GetDeep()
    {
        return attDeep;
    }

    private void AttributeMaintenance()
    {
        CalcRankUp();
    }

    /// <summary>
    /// Below the cap, a rank-up resets XP to zero before RankUp adds raceXPBonus, so the new rank
    /// starts with that bonus.
    /// </summary>
    private void CalcRankUp()
    {
        if (attXP >= attXPThreshold && attributeRank < raceMax)
        {
            attXP = 0;
            RankUp();

        }
        else if (attXP >= attXPThreshold && attributeRank >= raceMax)
        {
            // At the cap XP is held at the threshold instead of reset, and the rank is set to
            // raceMax, which pulls it down if raceMax has since been lowered.
            attXP = (Int16)attXPThreshold;
            attributeRank = (UInt16)raceMax;
        }

    }

    private void CalcRankThreshold()
    {
        attXPThreshold = attributeRank * BasicRules.skillRankGrowthModifier;
        attXPThreshold += BasicRules.skillRankGrowthModifier;


    }

    public void GrowAttribute()
    {
        Debug.Log("Skill::ActivateSkill: Function called");


        // Each call is worth exactly one XP; the rank check runs right after.
        attXP += 1;
        AttributeMaintenance();


        Debug.Log("Skill::ActivateSkill: Function concluded, beginning maintenance");


    }

    private void RankUp()
    {
        // The threshold is computed before the increment, so it reads the old rank: going from
        // rank 2 to 3 with a growth modifier of 5 gives 2*5 + 5 = 15 XP needed for the next rank.
        CalcRankThreshold();
        attributeRank += 1;
        attXP += raceXPBonus;


    }

    public float ReportProgress()
    {
        // The share of the threshold reached, e.g. 5 XP against 10 gives 0.5.
        return attXP / attXPThreshold;
    }




}
