/*
 * ObjMaterial describes a material by name, description, bonus points, a deep description, string
 * flags and outside entries. It serves them through the IReference getters, which return the
 * stored objects themselves.
 */
using System.Collections.Generic;
using UnityEngine;

//material object
//these objects will store inherent strength of material and relative resistances by damage type, if any
//special material conditions will be in Specials

[System.Serializable]
public class ObjMaterial : IClone, IReference
{
    public string materialName = "Unnamed material";
    public string materialDesc = "Unspecified description";
    public short bonusPoints;
    public DeepDescription materialDeep = new DeepDescription();
    public List<string> materialFlags = new List<string>();
    public List<Outside> outsideStuff = new List<Outside>();

    public ObjMaterial()
    {

    }

    public ObjMaterial(string nameIn, string descIn)
    {
        materialName = nameIn;
        materialDesc = descIn;
    }

    public ObjMaterial(ObjMaterial origin)
    {
        materialName = origin.materialName;
        materialDesc = origin.materialDesc;
        bonusPoints = origin.bonusPoints;
        // The deep description is cloned, so the copy and the origin hold separate DeepDescription
        // objects.
        materialDeep = (DeepDescription)origin.materialDeep.Clone();
        // Empty source lists skip the copy, leaving the new instance with the empty lists from the
        // field initializers.
        if(origin.materialFlags.Count > 0)
        {
            Common.ShallowCopyList(materialFlags, origin.materialFlags, false);
        }
        if(origin.outsideStuff.Count > 0)
        {
            Common.ShallowCopyList(outsideStuff, origin.outsideStuff, true);
        }
    }

    public object Clone()
    {
        return new ObjMaterial(this);
    }

    public string GetName()
    {
        return materialName;
    }
    public string GetDesc()
    {
        return materialDesc;
    }
    /// <summary>
    /// Returns the stored object, so changes made through it alter this material.
    /// </summary>
    public DeepDescription GetDeep()
    {
        return materialDeep;
    }
}
