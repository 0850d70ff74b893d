/*
 * Generates a pantheon by rolling a count N, then building N major deities (power 85 to 100) that
 * each get a church, followed by N minor deities (power 10 to 35) without one. Every step works on
 * the shared static currentDeity, so BuildDeity must run before BuildChurch. Tenants come from the
 * fixed tenantsIndex, filtered by each tenant's required and conflicting names.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PantheonBuilder
{
    /// <summary>
    /// Karma values keyed by action. The key and the impact name can differ, as "assistance" maps
    /// to "helpful act". Positive entries are 100, and negatives range from -50 to -100.
    /// </summary>
    static readonly Dictionary<string, KarmaImpact> impactsIndex = new Dictionary<string, KarmaImpact>
    {
        {"murder", new KarmaImpact("murder", 100) },
        {"crafting", new KarmaImpact("crafting", 100)},
        {"combat", new KarmaImpact("combat", 100)},
        {"theft", new KarmaImpact("theft", 100)},
        {"planting", new KarmaImpact("planting", 100)},
        {"logging", new KarmaImpact("logging", 100)},
        {"fishing", new KarmaImpact("fishing", 100)},
        {"hunting", new KarmaImpact("hunting", 100)},
        {"assistance", new KarmaImpact("helpful act", 100)},
        {"charity", new KarmaImpact("charity", 100)},
        {"lying", new KarmaImpact("lying", -50)},
        {"cheating", new KarmaImpact("cheating", -100)},
        {"gambling", new KarmaImpact("gambling", -50)},
        {"trickery", new KarmaImpact("trickery", -75)},
        {"chaos", new KarmaImpact("chaos", -100)},
        {"destruction", new KarmaImpact("destruction", -100)}
    };

    /// <summary>
    /// Every tenant in tenantsIndex is built with this one list, so all of them share the same
    /// three impacts.
    /// </summary>
    static readonly List<KarmaImpact> debugPlaceholder = new List<KarmaImpact>{ impactsIndex["crafting"], impactsIndex["combat"], impactsIndex["logging"]};

    /// <summary>
    /// Keys are lowercase while tenantName is capitalized. Warfare and peace, justice and
    /// injustice, and order and chaos name each other as conflicts. Every entry requires "none", so
    /// all ten are open from the first pick.
    /// </summary>
    static readonly Dictionary<string, Tenant> tenantsIndex = new Dictionary<string, Tenant>//Hidden, mostly internal
    {
        {"warfare", new Tenant("Warfare", 1, "peace", "none", debugPlaceholder) },
        {"peace", new Tenant("Peace", 1, "warfare", "none", debugPlaceholder) },
        {"justice", new Tenant("Justice", 1, "injustice", "none", debugPlaceholder) },
        {"injustice", new Tenant("Injustice", 1, "justice", "none", debugPlaceholder) },
        {"order", new Tenant("Order", 1, "chaos", "none", debugPlaceholder) },
        {"chaos", new Tenant("Chaos", 1, "order", "none", debugPlaceholder) },
        {"artifice", new Tenant("Artifice", 1, "none", "none", debugPlaceholder) },
        {"trade", new Tenant("Trade", 1, "none", "none", debugPlaceholder) },
        {"seas", new Tenant("Seas", 1, "none", "none", debugPlaceholder) },
        {"forests", new Tenant("Forests", 1, "none", "none", debugPlaceholder) },
    };

    
    //Keep track of available tenets + do calculations
    //Make a list of permitted tenets

    static Deity currentDeity = new Deity();

    public static Pantheon BuildPantheon()
    {
        Pantheon newPanth = new Pantheon();

        ushort deityList = (ushort)Common.Roll(BasicRules.deityMinimum, BasicRules.deityMaximum);

        for(short x = 0; x < deityList; x++)
        {
            BuildDeity(85, 100);
            // The deity is stored before BuildChurch runs. Deity is a class, so the church set
            // afterwards shows in the stored entry.
            newPanth.deities.AddToDictionary(currentDeity.deityName, currentDeity);
            BuildChurch();
        }
        for(short y = 0; y < deityList; y++)
        {
            BuildDeity(10, 35);
            newPanth.deities.AddToDictionary(currentDeity.deityName, currentDeity);
            // After the loop, currentDeity is left null until the next BuildDeity call creates a
            // new one.
            currentDeity = null;
        }

        return newPanth;
    }

    static void BuildDeity(short powerMin, short powerCap)
    {
        currentDeity = new Deity();

        // Names come from the first dead culture of the first plane, so the current world must
        // have both.
        currentDeity.deityName = Root.staticRoot.currentWorld.planes[0].deadCultures[0].GenerateCharacterName();
        currentDeity.powerRating = Common.Roll(powerMin, powerCap);
        AssignTenants();
    }

    static void AssignTenants()
    {
        bool debugging = true;
        short tenantsAssigned = 3;

        Debug.Log("Populating list");
        List<Tenant> permittedTenants = new List<Tenant>();
        // Seeds the list with tenants whose requirement is "none", which with the current index is
        // all ten.
        PopulateList("none");
        for (short x = 0; x < tenantsAssigned; x++)
        {
            Tenant currTry = permittedTenants.RandomThing();

            currentDeity.tenants.AddToDictionary(currTry.tenantName, currTry);
            currentDeity.debugTenantList.Add(currTry.tenantName);
            // Each pick adds the tenants that require it and drops the one it conflicts with. For
            // example, picking Warfare also removes Peace, since names are compared lowercased,
            // leaving eight for the next pick.
            permittedTenants.Remove(currTry);
            PopulateList(currTry.tenantName);

            if (!(currTry.conflictingTenant == "none"))
            {
                ClearFromList(currTry.conflictingTenant);
            }
        }

        //A list of permitted tenants will be constructed from the requirements
        void PopulateList(string requirementMet)
        {
            if (debugging)
            {
                Debug.Log("Adding TENANTS based on requirement: " + requirementMet);
            }
            foreach(Tenant x in tenantsIndex.ListValues())
            {
                if(x.requiredTenant.Lowercase() == requirementMet.Lowercase())
                {
                    permittedTenants.AddToList(x);
                }
            }
        }
        //Conflicting tenants will be removed
        void ClearFromList(string conflictingTen)
        {
            if (debugging)
            {
                Debug.Log("Removing TENANTS based on conflicts: " + conflictingTen);
            }
            permittedTenants.RemoveAll(x => x.tenantName.Lowercase() == conflictingTen.Lowercase());
        }
    }

    static void BuildChurch()
    {
        currentDeity.church = FactionBuilder.BuildFaction();
        currentDeity.church.factionName = "Church of " + currentDeity.deityName;
        // The church's head is a random character, who also becomes the deity's first listed
        // follower.
        currentDeity.church.factionHead = Character.RandomCharacter();
        currentDeity.followers.Add(currentDeity.church.factionHead);
    }
}
