using System.Collections.Generic;
using UnityEngine;

//races can be instantiated this time as object blueprints
//stat caps, limb sizes etc. all live in static race arrays
//player-made races may live externally

[System.Serializable]
public class Race
{
    public bool sentient;
    public string raceName = "raceName";
    public string speciesDesc = "speciesDesc";
    public string layout = "humanoid"; //Humanoid, reptilian, avian, aberrant, formless, bestial
    public List<BodyPart> parts = new List<BodyPart>();
    public short size = 30;
    public short hardiness = 3; //0, no fortitude; 4 = tough as an ox

    //Character generation attribute baseline
    public short[] statCap = { 30, 30, 30, 30, 30, 30, 30, 30, 30 };
    //Lifelong attribute baseline
    public short[] statGrowth = { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
    public string covering = "skin";
    public short[] rest = new short[] { 30, 30 }; //heal rate, detects fatigue threshold

    public DeepDescription raceDeepDesc = new DeepDescription();

    public TimeProfile lifeExpect = new TimeProfile(75, "years");
    //Reaches maturity, lifespan
    public List<Outside> outside = new List<Outside>();
    public List<string> tags = new List<string>(); //Ambidextrous, bipedal, arboreal, brachiator...

    public Race()
    {

    }

    public Race(string nameIn)
    {
        raceName = nameIn;
    }

    /// <summary>
    /// Parts, the deep description, the statCap, statGrowth and rest arrays and the outside and tag
    /// lists are copied, so clone and origin share none of them.
    /// </summary>
    public Race(Race origin)
    {
        raceName = origin.raceName;
        speciesDesc = origin.speciesDesc;
        layout = origin.layout;
        sentient = origin.sentient;
        foreach (BodyPart x in origin.parts)
        {
            parts.Add((BodyPart)x.Clone());
        }
        size = origin.size;
        hardiness = origin.hardiness;
        statCap = (short[])origin.statCap.Clone();
        statGrowth = (short[])origin.statGrowth.Clone();
        covering = origin.covering;
        rest = (short[])origin.rest.Clone();
        // Copies the values into this race's own TimeProfile rather than sharing the origin's.
        lifeExpect.count = origin.lifeExpect.count;
        lifeExpect.units = origin.lifeExpect.units;
        raceDeepDesc = (DeepDescription)origin.raceDeepDesc.Clone();
        outside = new List<Outside>(origin.outside);
        tags = new List<string>(origin.tags);
    }

    public Race Clone()
    {
        return new Race(this);
    }

    /// <summary>
    /// rest[1] = endurance + hardiness; for example, 10 + 3 gives 13.
    /// </summary>
    public void ReviseRest(ushort enduranceIn)
    {
        rest[1] = (short)(enduranceIn + hardiness);
    }

    /// <summary>
    /// Each limb gets max HP of hardiness + endurance, and current HP is reset to that max.
    /// </summary>
    public void ReviseLimbHP(ushort enduranceIn)
    {
        foreach(BodyPart x in parts)
        {
            x.hp[1] = 0;
            x.hp[1] = (short)(hardiness + enduranceIn);
            x.hp[0] = x.hp[1]; //This should represent HP on turn 0;
        }
    }
}
