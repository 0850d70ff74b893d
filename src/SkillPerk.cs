/*
 * A named perk with a rank that can be copied and raised; Clone gives an independent copy, so
 * ranking a clone leaves the source untouched.
 */
using UnityEngine;

[System.Serializable]
public class SkillPerk
{
    public string perkName;
    public short perkRank;


    public SkillPerk(SkillPerk origin)
    {
        perkName = origin.perkName;
        perkRank = origin.perkRank;
    }

    public SkillPerk(string nameIn, short rankIn)
    {
        perkName = nameIn;
        perkRank = rankIn;
    }

    public void RankUp()
    {
        perkRank++;
    }

    public string DebugReadout()
    {
        return perkName + ", " + perkRank.ToString();
    }

    public SkillPerk Clone()
    {
        return new SkillPerk(this);
    }
}
