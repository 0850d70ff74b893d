/*
 * Models one body part with current and maximum HP, a wound state derived from them and a natural
 * weapon. TakeDamage subtracts the damage rating from current HP and recomputes the wound state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BodyPart : IClone, IDamage
{
    //String group
    public string partName = "blank";
    public string partType = "blank";
    public string woundState = "fine";

    public List<string> partFlags = new List<string>();

    //Arr group
    public Int16[] hp = new Int16[2];

    //Struct group
    public Weapon naturalWeapon = new Weapon();

    public BodyPart() { }
    public BodyPart(string name, string type)
    {
        partName = name;
        partType = type;
    }


    //clone
    public BodyPart(BodyPart origin)
    {
        partName = origin.partName;
        partType = origin.partType;
        woundState = origin.woundState;

        naturalWeapon = origin.naturalWeapon.Clone();

        // An empty source list is not copied; the clone keeps the new empty list from the field
        // initializer.
        if (origin.partFlags.Count >= 1) { partFlags = origin.partFlags.CloneList(); }

        // The array is copied so the clone's HP changes don't touch the original's.
        hp = origin.hp != null ? (Int16[])origin.hp.Clone() : null;
    }
    public object Clone()
    {
        return new BodyPart(this);
    }

    public void CalcWound()
    {
    }

    public string WoundState()
    {
        string debugCheck = "";
        string placeHolderString = "fine";



        // Integer division: with a maximum of 15 the halfway mark is 7, so 7 or less counts as
        // crippled.
        if (hp[0] <= (hp[1] / 2))
        {
            Debug.Log(debugCheck + " Limb crippled");
            placeHolderString = "crippled";
        }

        // Checked second so "severed" overrides "crippled"; negative HP is clamped back to 0.
        if (hp[0] <= 0)
        {
            Debug.Log(debugCheck + " Limb severed");
            hp[0] = 0;
            placeHolderString = "severed";
        }

        // A part above half HP is "fine".
        return placeHolderString;


    }

    public void TakeDamage(DamageProfile damageType)
    {
        string debugPath = "BodyPart::CalcLimbDamage ";

        Debug.Log(debugPath + " Function invoked");
        Debug.Log(debugPath + "Taking " + damageType.rating + " of " + hp[1] + " total wounds");
        hp[0] -= damageType.rating;
        woundState = WoundState();


    }
}
