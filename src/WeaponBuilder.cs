/*
 * Generates weapons. BuildFixed registers five archetypes, each with a skill reference and a class
 * perk from Content.skillPerks, and must run before anything that reads weaponArchtypes.
 * BuildDynamic gives every dead culture and culture group on the world's first plane one
 * traditional weapon per archetype, stored under a generated name in its traditionalWeapons and
 * debugWeaponList. Every built weapon starts as an archetype clone and spends a tag-adjusted point
 * budget on damage, armor penetration or perks. Swords, axes, maces and poleaxes also get a
 * generated description.
 */
using System.Collections.Generic;
using UnityEngine;

public static class WeaponBuilder
{
    public static Dictionary<string, DamageProfile> damageTypes = new Dictionary<string, DamageProfile>();
    public static Dictionary<string, SkillPerk> skillPerks = new Dictionary<string, SkillPerk>();

    public static Dictionary<string, Weapon> weaponArchtypes = new Dictionary<string, Weapon>();

    /// <summary>
    /// Points each traditional weapon spends in BuildWeapon before culture tags adjust the total.
    /// </summary>
    public static short basePointBudget = 5;
    public static void BuildFixed()
    {
        BuildWeaponArchetypes();
    }

    public static void BuildDynamic()
    {
        BuildWeaponTraditionals();
    }





    public static Weapon BuildRandom()
    {
        // Rolls 1 to 4 pick sword, axe, mace and spear. Any other result falls to the default and
        // builds a sword, and the poleaxe archetype is never chosen here.
        short randomRange = Common.Roll(1, 5);
        Weapon buildingWeapon = null;
        // Random weapons always take their tags from the first dead culture, so
        // planes[0].deadCultures needs at least one entry.
        Culture itsCulture = Root.staticRoot.currentWorld.planes[0].deadCultures[0];

        switch(randomRange)
        {
            case 1:
                // A clone of the archetype is passed, so BuildWeapon leaves the shared archetype
                // entry as it is.
                buildingWeapon = BuildWeapon(weaponArchtypes["sword"].Clone(), 5, itsCulture);
                break;
            case 2:
                buildingWeapon = BuildWeapon(weaponArchtypes["axe"].Clone(), 5, itsCulture);
                break;
            case 3:
                buildingWeapon = BuildWeapon(weaponArchtypes["mace"].Clone(), 5, itsCulture);
                break;
            case 4:
                buildingWeapon = BuildWeapon(weaponArchtypes["spear"].Clone(), 5, itsCulture);
                break;
            default:
                buildingWeapon = BuildWeapon(weaponArchtypes["sword"].Clone(), 5, itsCulture);
                break;
        }


        return buildingWeapon;
    }

    

    

    private static void BuildWeaponArchetypes()
    {
        Weapon sword = new Weapon();
        sword.weaponName = "sword";
        sword.attachedSkillRef = "Long Blade";
        // The class perk is the shared Content entry itself, not a copy. AddSkillPerk clones it
        // before any rank-up, so the shared perk keeps its rank.
        sword.weaponClassPerk = Content.skillPerks["Counter"];
        // Dictionary.Add throws on a key already present, so weaponArchtypes must not yet hold
        // these names when this runs.
        weaponArchtypes.Add(sword.weaponName, sword);

        Weapon mace = new Weapon();
        mace.weaponName = "mace";
        mace.attachedSkillRef = "Mace";
        mace.weaponClassPerk = Content.skillPerks["Piercing Strikes"];
        weaponArchtypes.Add(mace.weaponName, mace);

        Weapon spear = new Weapon();
        spear.weaponName = "spear";
        // Spear and poleaxe both use the Poleaxe skill and differ only in their class perk.
        spear.attachedSkillRef = "Poleaxe";
        spear.weaponClassPerk = Content.skillPerks["Reach"];
        weaponArchtypes.Add(spear.weaponName, spear);

        Weapon axe = new Weapon();
        axe.weaponName = "axe";
        axe.attachedSkillRef = "Axe";
        axe.weaponClassPerk = Content.skillPerks["Heavy Strikes"];
        weaponArchtypes.Add(axe.weaponName, axe);

        Weapon poleaxe = new Weapon();
        poleaxe.weaponName = "poleaxe";
        poleaxe.attachedSkillRef = "Poleaxe";
        poleaxe.weaponClassPerk = Content.skillPerks["Trip"];
        weaponArchtypes.Add(poleaxe.weaponName, poleaxe);
    }

    private static void BuildWeaponTraditionals()
    {
        // Dead cultures are armed first, then culture groups, with five weapons each.
        foreach (Culture culture in Root.staticRoot.currentWorld.planes[0].deadCultures)
        {
            BuildWeaponSets(culture);
        }

        foreach (Culture cultureGroup in Root.staticRoot.currentWorld.planes[0].cultureGroupsList)
        {
            BuildWeaponSets(cultureGroup);
        }
    }

    private static void BuildWeaponSets(Culture armingCulture)
    {
        BuildSwords(armingCulture);
        BuildAxes(armingCulture);
        BuildMaces(armingCulture);
        BuildSpears(armingCulture);
        BuildPoleaxes(armingCulture);
    }

    private static Weapon BuildSwords(Culture cultureIn)
    {
        // Clone copies damageType and a class perk is cloned before it ranks up, so stat increases
        // and rank-ups here stay on this weapon.
        Weapon buildingWeapon = BuildWeapon(weaponArchtypes["sword"].Clone(), basePointBudget, cultureIn);

        // The filled-in descriptor is then used as the format string, with the culture name as its
        // argument.
        buildingWeapon.weaponDesc = string.Format(GenerateSwordDescriptor(cultureIn), cultureIn.cultureName);
        // The name is generated after the stats are rolled, and it becomes the weapon's key in
        // traditionalWeapons.
        buildingWeapon.weaponName = Language.GenerateThingNameStatic(cultureIn.cultureWords);

        cultureIn.traditionalWeapons.AddToDictionary(buildingWeapon.weaponName, buildingWeapon);

        if(buildingWeapon.additionalPerks.Count > 0)
        {
            Debug.Log("Weapon has extra perks, creating list");

            // Each additional perk becomes one debug line; a Reach perk at rank 2 reads "Reach,
            // 2".
            List<SkillPerk> buffer = buildingWeapon.additionalPerks.ListValues();

            for (ushort i = 0; i < buffer.Count; i++)
            {
                buildingWeapon.debugPerks.Add(buffer[i].DebugReadout());
            }
        }
        

        cultureIn.debugWeaponList.Add(buildingWeapon);

        return buildingWeapon;
    }

    private static Weapon BuildAxes(Culture cultureIn)
    {
        Weapon buildingWeapon = BuildWeapon(weaponArchtypes["axe"].Clone(), basePointBudget, cultureIn);

        // Axes, maces and poleaxes reuse the sword descriptor text, blade and pommel lines
        // included.
        buildingWeapon.weaponDesc = string.Format(GenerateSwordDescriptor(cultureIn), cultureIn.cultureName);
        buildingWeapon.weaponName = Language.GenerateThingNameStatic(cultureIn.cultureWords);

        cultureIn.traditionalWeapons.AddToDictionary(buildingWeapon.weaponName, buildingWeapon);
        cultureIn.debugWeaponList.Add(buildingWeapon);
        return buildingWeapon;
    }

    private static Weapon BuildMaces(Culture cultureIn)
    {
        Weapon buildingWeapon = BuildWeapon(weaponArchtypes["mace"].Clone(), basePointBudget, cultureIn);

        buildingWeapon.weaponDesc = string.Format(GenerateSwordDescriptor(cultureIn), cultureIn.cultureName);
        buildingWeapon.weaponName = Language.GenerateThingNameStatic(cultureIn.cultureWords);

        cultureIn.traditionalWeapons.AddToDictionary(buildingWeapon.weaponName, buildingWeapon);
        cultureIn.debugWeaponList.Add(buildingWeapon);
        return buildingWeapon;
    }

    private static Weapon BuildSpears(Culture cultureIn)
    {
        Weapon buildingWeapon = BuildWeapon(weaponArchtypes["spear"].Clone(), basePointBudget, cultureIn);

        // Spears get no description, so weaponDesc keeps the archetype's value, which
        // BuildWeaponArchetypes never sets.
        buildingWeapon.weaponName = Language.GenerateThingNameStatic(cultureIn.cultureWords);

        cultureIn.traditionalWeapons.AddToDictionary(buildingWeapon.weaponName, buildingWeapon);
        cultureIn.debugWeaponList.Add(buildingWeapon);
        return buildingWeapon;
    }

    private static Weapon BuildPoleaxes(Culture cultureIn)
    {
        Weapon buildingWeapon = BuildWeapon(weaponArchtypes["poleaxe"].Clone(), basePointBudget, cultureIn);

        buildingWeapon.weaponDesc = string.Format(GenerateSwordDescriptor(cultureIn), cultureIn.cultureName);
        buildingWeapon.weaponName = Language.GenerateThingNameStatic(cultureIn.cultureWords);

        cultureIn.traditionalWeapons.AddToDictionary(buildingWeapon.weaponName, buildingWeapon);
        cultureIn.debugWeaponList.Add(buildingWeapon);
        return buildingWeapon;
    }

    /// <summary>
    /// Turns a point budget into random upgrades on weaponIn and returns that same object, so
    /// callers pass a clone to keep the archetypes unchanged.
    /// </summary>
    private static Weapon BuildWeapon(Weapon weaponIn, short pointValue, Culture cultureIn)
    {
        // Each tag shifts the budget by one. Base 5 with Craftsmen and Warriors gives 7, with
        // Pacifists alone gives 4, and with all three gives 6.
        if (cultureIn.cultureTags.ContainsKey("Craftsmen"))
        {
            pointValue += 1;
        }

        if (cultureIn.cultureTags.ContainsKey("Warriors"))
        {
            pointValue += 1;
        }

        if(cultureIn.cultureTags.ContainsKey("Pacifists"))
        {
            pointValue--;
        }

        short resources = pointValue;

        // A budget of zero or less skips the loop and returns the weapon unchanged.
        while(resources > 0)
        {

            // A perk costs two points and is only bought when two remain, so resources never go
            // below zero; otherwise a coin flip puts one point into armor penetration or damage.
            // Tracing 5: a perk leaves 3, armorPen leaves 2, rating leaves 1, rating leaves 0. The
            // result is one perk, +1 penetration and +2 damage.
            if (Common.RollTen() <= 2 && resources >= 2)
            {
                AddSkillPerk(weaponIn);
                resources -= 2;
            }
            else if(Common.CoinFlip())
            {
                weaponIn.damageType.armorPen += 1;
                resources -= 1;
            }
            else
            {
                weaponIn.damageType.rating += 1;
                resources -= 1;
            }
        }



        return weaponIn;
    }

    private static void AddSkillPerk(Weapon weaponIn)
    { 
        // The perk is cloned from Content.skillPerks, so rank changes below stay on this weapon.
        SkillPerk buildingSkillPerk = Content.skillPerks.RandomThing().Clone();

        Debug.Log(string.Format("Adding skill perk to weapon: {0}, {1}", buildingSkillPerk.perkName, weaponIn.weaponName));

        // A match with the class perk ranks up this weapon's own copy of it, and the perk is still
        // added or ranked in the additional list too.
        if(buildingSkillPerk.perkName == weaponIn.weaponClassPerk.perkName)
        {
            Debug.Log("Perk exists on base weapon class, bumping up its rank");
            // Cloning before RankUp keeps the shared class perk held by the archetype and Content
            // at its rank. Each match clones the current copy and adds one, so two matches raise
            // it by two.
            weaponIn.weaponClassPerk = weaponIn.weaponClassPerk.Clone();
            weaponIn.weaponClassPerk.RankUp();
        }

        // Both branches add a perk not yet present, including when the dictionary is empty. A perk
        // already present by name is ranked up in place, and the fresh clone is discarded.
        if (weaponIn.additionalPerks.Count > 0)
        {
            

            if (weaponIn.additionalPerks.ContainsKey(buildingSkillPerk.perkName))
            {
                Debug.Log("Perk already listed, improving its rank");
                weaponIn.additionalPerks[buildingSkillPerk.perkName].RankUp();
            }
            else
            {
                Debug.Log("Perk not listed, adding to list");
                weaponIn.additionalPerks.Add(buildingSkillPerk.perkName, buildingSkillPerk);
            }
        }
        else
        {
            Debug.Log("No additional perks listed. Initializing new list.");
            weaponIn.additionalPerks.Add(buildingSkillPerk.perkName, buildingSkillPerk);
        }
    }

    /// <summary>
    /// Builds "A sword of the {culture} people." followed by one random blade shape, edge, point
    /// and pommel sentence, in that order, each joined by a space. Cultures tagged Artists also get
    /// a motif sentence naming their revered animal.
    /// </summary>
    private static string GenerateSwordDescriptor(Culture cultureIn)
    {
        string buildingDesc = string.Format("A sword of the {0} people.", cultureIn.cultureName);
        string artistDesc = string.Format("Weapons like this are frequently decorated with {0} motifs", cultureIn.reveredAnimal);

        string AddSpace(string x, string y)
        {
            x += " ";
            x += y;

            return x;
        }
        
        buildingDesc = AddSpace(buildingDesc, WeaponDescriptors.bladeShapeDescs.RandomThing());
        buildingDesc = AddSpace(buildingDesc, WeaponDescriptors.bladeEdgeDescs.RandomThing());
        buildingDesc = AddSpace(buildingDesc, WeaponDescriptors.bladePointDescs.RandomThing());
        buildingDesc = AddSpace(buildingDesc, WeaponDescriptors.pommelDescs.RandomThing());

        if (cultureIn.cultureTags.ContainsKey("Artists"))
        {
            buildingDesc = AddSpace(buildingDesc, artistDesc);
        }

        return buildingDesc;
    }

    /// <summary>
    /// Sentence pools for GenerateSwordDescriptor, which takes one entry from each. Adding a string
    /// to a list widens its choices with no other change.
    /// </summary>
    public static class WeaponDescriptors
    {
        public static List<string> bladeShapeDescs = new List<string>
        {
            "The blade is straight.",
            "The blade has a mild curve.",
            "The sword has a dramatic curve.",
            "The blade is asymmetric, weighted more on one side than the other."
        };

        public static List<string> bladePointDescs = new List<string>
        {
            "It tapers to a point, with the base wider than the tip.",
            "The blade simply ends, resulting in a harsh, squarish edge where a tip would be.",
            "The tip is asymmetrical, razor-sharp on one edge but flat on the other.",
        };

        public static List<string> bladeEdgeDescs = new List<string>
        {
            "The sword has only one edge, from one end to the other.",
            "It is double-edged and both are exceedingly sharp.",
            "The single edge isn't sharpened near the base, but extends to the tip."
        };

        public static List<string> pommelDescs = new List<string>
        {
            "The weapon has no pommel.",
            "The pommel is rounded and flat, like a thick coin.",
            "The pommel of this sword is flanged, like miniature mace.",
            "The pommel has a few small spikes protruding from it.",
            "The pommel is round, like a ball stuck to the handle."
        };
    }
}
