/*
 * Deity records a generated god's name, power, church faction, followers, opinions and tenants.
 * Tenant is a value type naming a tenant, its conflicting and required tenant names, and its karma
 * impacts.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Deity
{
    public string deityName;
    public char deityGender = '0';
    public short powerRating;
    public Faction church = new Faction(); //Includes clerics and staging area for NPCs -> clerics
    public List<Character> followers = new List<Character>(); //Assuming "PCs" or uniques
    public Dictionary<string, OpinionMap> opinions = new Dictionary<string, OpinionMap>(); //check organization spawnlist for opinions
    /// <summary>
    /// Keyed by tenantName. PantheonBuilder.AssignTenants fills it along with debugTenantList,
    /// which keeps the same names in pick order.
    /// </summary>
    public Dictionary<string, Tenant> tenants = new Dictionary<string, Tenant>();

    public OpinionMap playerThoughts;

    public List<string> debugTenantList = new List<string>();

    public bool HasImpact(string name)
    {
        bool booled = false;
        foreach (Tenant x in new List<Tenant>(tenants.ListValues()))
        {

        }
        return booled;
    }
}

[System.Serializable]
public struct Tenant
{
    public string tenantName;
    public ushort rating;
    public string conflictingTenant;
    public string requiredTenant;
    /// <summary>
    /// This is a list reference, so Tenant copies and tenants built from the same list all share
    /// one list.
    /// </summary>
    public List<KarmaImpact> impacts;

    public Tenant(string nameIn, ushort ratingIn, string conflictingTenantIn, string requiredTenantIn, List<KarmaImpact> impactsIn)
    {
        tenantName = nameIn;
        rating = ratingIn;
        conflictingTenant = conflictingTenantIn;
        requiredTenant = requiredTenantIn;
        impacts = impactsIn;
    }
}
