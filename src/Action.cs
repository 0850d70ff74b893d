/*
 * Base data for an action (name, description, governing skill, requirements, karma impact), with a
 * combat subtype that keeps the passed Requirements object itself rather than a copy.
 */
using UnityEngine;

public class Action
{
    public string actionName;
    public string actionDesc;
    public string governingSkillRef;
    public Requirements requirements;
    public KarmaImpact impact;


}
public class CombatAction : Action
{
    public CombatAction(string name, string skillIn)
    {
        actionName = name;
        governingSkillRef = skillIn;
    }

    public CombatAction(string name, string skillIn, Requirements prereqsIn)
    {
        actionName = name;
        governingSkillRef = skillIn;
        requirements = prereqsIn;
    }
}
