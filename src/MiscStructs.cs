/*
 * Declares the delegate signatures, interfaces and serializable value structs that the rest of the
 * game shares. None of them carries behaviour beyond its member declarations.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

// basic delegate templates
public delegate void Basic();
public delegate bool BasicTrueFalse();
public delegate void BasicMessage(string message);

//character delegates
public delegate void CharacterBasicEvents(GameObject referredObject);

// board delegates
public delegate void SetColliders(BasicRules.layerMasks mask, bool offOn);
public delegate void CombatEvent(Encounter fightBegin);
public delegate void SkillRankUp(Skill improved); //skill was incremented.

public delegate void StoryBookEvent(StoryBook story);

/// <summary>
/// World implements this by returning its stored name, short description and DeepDescription
/// unchanged.
/// </summary>
public interface IReference
{
    string GetName();

    string GetDesc();

    DeepDescription GetDeep();

    /// <summary>
    /// Pronoun lookups, nested inside IReference, for text that refers to a described entity.
    /// </summary>
    public interface IGrammar
    {
        string HeShe();
        string HisHer();
        string HimHer();
    }
}

public interface IClone
{
    object Clone();
}

public interface IDamage
{
    /// <summary>
    /// Receives a DamageProfile, which carries a type name, short rating and armorPen values, and
    /// special text.
    /// </summary>
    void TakeDamage(DamageProfile damageType);
}

// A timestamp is a tuple of six values which represents an in-game time.
[Serializable]
public struct TimeStamp
{
    public ushort moment;
    public ushort chime;
    public ushort bell;
    public ushort day;
    public ushort month;
    public ushort year;
}

[Serializable]
public struct StoryOutcome
{
    public List<string> strings;
    public List<int> boolean;
    public bool endsStory;
}

[Serializable]
public struct DamageProfile
{
    public String typeName;
    public short rating;
    public short armorPen;
    public String special;
}

[Serializable]
public struct BoardZone
{
    /// <summary>
    /// Zone index paired with the characters standing in it; on a default struct the list is null
    /// until assigned.
    /// </summary>
    public short zone;
    public List<Character> fighters;
}


[Serializable]
public struct OpinionMap
{
    Character namedCharacter;
    short opinion;
}

public interface ITags
{
    bool HasTag(string tag);
    void AddTag(string tag);
    List<string> GetAllTags();
}
