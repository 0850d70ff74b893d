/*
 * A named karma shift; the one-argument constructor takes its shift from
 * BasicRules.baseKarmaShift.
 */
using System;
using UnityEngine;

[Serializable]
public struct KarmaImpact
{
    public string impactName;
    public Int16 baseKarmaShift;

    public KarmaImpact(string nameIn)
    {
        impactName = nameIn;
        baseKarmaShift = BasicRules.baseKarmaShift;

    }

    public KarmaImpact(string nameIn, Int16 shiftIn)
    {
        impactName = nameIn;
        baseKarmaShift = shiftIn;
    }

}
