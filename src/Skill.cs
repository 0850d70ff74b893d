/*
 * Skill tracks a rank and the XP toward the next rank. Each ActivateSkill call adds one XP, then
 * checks for a rank-up, which raises the threshold, grows the base attribute and calls
 * Common.FireSkillImproveFlare. It then copies the base attribute's rank into attributeBonus.
 * TotalBonus combines skill and attribute ranks in steps of ten.
 */
using UnityEngine;

[System.Serializable]
public class Skill : IClone, IReference
{
    public string skillName = "unnamed skill";
    public string skillCat = "debug";
    public string skillDesc = "desc";

    public Attribute baseAttribute;

    public short skillRank = 0;
    public short attributeBonus;
    public short skillXP = 0;
    public float skillXPThreshold = 10f;
    public DeepDescription skillDeep = new DeepDescription();

    public Skill(Skill originalSkill)
    {
        // The clone refers to the same Attribute object. skillDeep is not copied, so the clone
        // keeps the new DeepDescription from its field initializer.
        baseAttribute = originalSkill.baseAttribute;
        skillName = originalSkill.skillName;
        skillCat = originalSkill.skillCat;
        skillDesc = originalSkill.skillDesc;
        skillRank = originalSkill.skillRank;
        attributeBonus = originalSkill.attributeBonus;
        skillXP = originalSkill.skillXP;
        skillXPThreshold= originalSkill.skillXPThreshold;
    }

    public object Clone()
    {
        return new Skill(this);
    }

    public string GetName()
    {
        return skillName;
    }

    public string GetDesc()
    {
        return skillDesc;
    }

    public DeepDescription GetDeep()
    {
        return skillDeep;
    }

    /// <summary>
    /// The share of the threshold reached; for example, 7 XP against a threshold of 10 gives 0.7.
    /// </summary>
    public float ReportProgress()
    {
        return skillXP / skillXPThreshold;
    }

    /// <summary>
    /// Logs an error and returns null when no base attribute is set; callers below then give no
    /// attribute bonus and grow no attribute.
    /// </summary>
    public Attribute ReportAttribute()
    {
        Attribute currAtt = null;

        if (baseAttribute == null){ Debug.LogError("Skill::CalcAttributeBonus: no base attribute set"); }

        if(baseAttribute != null)
        {
            Debug.Log("Skill::CalcAttributeBonus: Calculating: " + baseAttribute?.ToString());
            currAtt = baseAttribute;
        }       
        
        return currAtt;
    }

    #region Constructors
    public Skill()
    {

    }
    public Skill(string nameIn, Attribute attIn, string cat)
    {
        skillName = nameIn;
        baseAttribute = attIn;
        skillCat = cat;
    }
    #endregion

    public void ActivateSkill()
    {
        Debug.Log("Skill::ActivateSkill: Function called");
        skillXP++;
        SkillMaintenance();
        Debug.Log("Skill::ActivateSkill: Function concluded, beginning maintenance");
    }

    void SkillMaintenance()
    {
        CalcRankUp();
        CalcAttributeBonus();
    }

    public short TotalBonus()
    {
        short skillDivide = 1;
        short attributeDivide = 0;
        // Uses integer division by ten: skill rank 25 and attribute rank 14 give 2 + 1 = 3. Skill
        // ranks up to 10 count as 1, and attribute ranks up to 10 count as 0.
        if(skillRank > 10) { skillDivide = (short)(skillRank / 10); }
        if(baseAttribute?.attributeRank > 10) { attributeDivide = (short)(baseAttribute.attributeRank / 10);  }
        return (short)(skillDivide + attributeDivide);
    }

    void CalcAttributeBonus()
    {
        // With no base attribute, ReportAttribute returns null and the bonus falls back to 0.
        attributeBonus = (short)(ReportAttribute()?.attributeRank ?? 0);
    }
    void CalcRankUp()
    {
        if(skillXP >= skillXPThreshold)
        {
            RankUp();
            skillXP = 0;
        }
    }
    void CalcRankThreshold(short oldSkillRank)
    {
        // The threshold is (old rank + 1) times skillRankGrowthModifier; with a modifier of 10,
        // ranking up from 2 to 3 sets it to 30.
        skillXPThreshold = oldSkillRank * BasicRules.skillRankGrowthModifier;
        skillXPThreshold += BasicRules.skillRankGrowthModifier;
    }
    void RankUp()
    {
        // The threshold is computed from the rank before the increment.
        CalcRankThreshold(skillRank);
        skillRank++;
        ReportAttribute()?.GrowAttribute();
        Debug.Log("Skill::RankUp: " + skillName);
        Common.FireSkillImproveFlare(this);
    }
}
