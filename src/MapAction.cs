/*
 * Map action whose constructors set a name and optionally a skill and requirements. Unlike
 * CombatAction, it stores a clone of the passed requirements, so reassigning that object's fields
 * later has no effect here.
 */
using UnityEngine;



public class MapAction : Action
{
    public MapAction(string nameIn)
    {
        actionName = nameIn;
    }

    public MapAction(string nameIn, string skillIn)
    {
        actionName = nameIn;
        governingSkillRef = skillIn;
    }

    public MapAction(string nameIn, Requirements prereqsIn)
    {
        actionName = nameIn;
        requirements = (Requirements)prereqsIn.Clone();
    }

    public MapAction(string nameIn, string skillIn, Requirements prereqsIn)
    {
        actionName = nameIn;
        governingSkillRef = skillIn;
        requirements = (Requirements)prereqsIn.Clone();

    }








}
