/*
 * Item holds an object's naming, flags, material, optional skill and durability numbers, and
 * serves them through IReference's GetName, GetDesc and GetDeep. Clone goes through the copy
 * constructor. The private Revise path recomputes hardness before integrity, because
 * CalcMaxIntegrity reads the hardness that CalcHardness sets. Tool is a subclass with no members
 * of its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Item : GameStuff, IClone, IReference {

    public string itemName = "Unnamed Item";
    public string itemDesc = "Item description";
    public DeepDescription itemDeep;
    public List<string> itemFlags = new List<string>();

    public ObjMaterial baseMaterial = null;
    public Skill attachedSkill = null;

    public short itemWeight;
    public short integrity;
    public short integrityMax;
    public short hardness;
    public short skillModifier;

    bool isNamedAutomatically = false;

    public Item() {

    }

    /// <summary>
    /// Copy constructor: flags are copied into a new list and the skill is cloned, but baseMaterial
    /// stays shared. An item with no attachedSkill is copied without one.
    /// </summary>
    public Item(Item origin) {
        itemName = origin.itemName;
        itemDesc = origin.itemDesc;
        // The new list starts empty, so a flagless origin needs no copy step.
        if(origin.itemFlags.Count > 0) { 
        Common.ShallowCopyList(itemFlags, origin.itemFlags, false); }

        baseMaterial = origin.baseMaterial;
        attachedSkill = (Skill) origin.attachedSkill?.Clone();

        itemWeight = origin.itemWeight;
        integrity = origin.integrity;
        integrityMax = origin.integrityMax;
        hardness = origin.hardness;
        skillModifier = origin.skillModifier;

        isNamedAutomatically = origin.isNamedAutomatically;
    }

    void Revise(ObjMaterial materialIn) {
        CalcHardness();
        CalcMaxIntegrity();
    }

    public object Clone() {
        return new Item(this);
    }

    void CalcMaxIntegrity() {
        // Both the maximum and the current integrity are reset. Hardness 0 gives 1/1, so the item
        // keeps at least one point, and hardness 5 gives 5/5, so any recalculation also restores
        // full integrity.
        if(hardness == 0) {
            integrityMax = 1;
            integrity = 1;
        }

        else if(hardness != 0) { 
        integrityMax = this.hardness;
        integrity = this.hardness;
        }
    }

    void CalcHardness() {
        short materialNumber = 0;

        short totalHardness = 0;

        if (this.baseMaterial == null) {
            Debug.LogError("Item::CalcHardness(): No base material for the item");
        }

        // materialNumber counts the materials present, which is 1 when baseMaterial is set.
        if (this.baseMaterial != null) {
            materialNumber += 1;
        }

        this.hardness = System.Convert.ToInt16(totalHardness / materialNumber);
    }

    int CalcWeight() {
        return (0);
    }

    /// <summary>
    /// Base items report 0; subclasses can override this virtual method.
    /// </summary>
    public virtual short ReportBestModifier() {
        return (0);
    }
    public string GetName() {
        return this.itemName;
    }
    public string GetDesc() {
        return this.itemDesc;
    }
    public DeepDescription GetDeep() {
        return this.itemDeep;
    }
}

[Serializable]
public class Tool : Item, IClone {
    public Tool() : base() {
    }
}
