/*
 * Builds the game's content tables as process-wide dictionaries keyed by display name, then sets
 * up the first world plane from them. BuildFixed fills attributes, skills, perks, materials,
 * items, body parts, races, animal templates, chambers, structures and damage types. The Content
 * steps run in an order where each reads only tables filled before it, and a lookup that runs too
 * early throws KeyNotFoundException. Real entries are usually cloned from templates and then
 * renamed. BuildDynamic writes to Root.staticRoot.currentWorld.planes, so it must follow world
 * initialization. Every table here is filled with Dictionary.Add, so running BuildFixed again
 * without clearing them throws ArgumentException.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public static class Content
{
    /// <summary>
    /// When true, each builder writes progress messages to the Unity console; false keeps start-up
    /// silent.
    /// </summary>
    static bool logging = false;
    /// <summary>
    /// The tables filled below are keyed by each entry's own name field (materialName, partName,
    /// raceName, skillName and so on), so a lookup string must match that name exactly, case
    /// included.
    /// </summary>
    public static Dictionary<string, ObjMaterial> materialsList = new Dictionary<string, ObjMaterial>();
    public static Dictionary<string, ResourceDeposit> depositsList = new Dictionary<string, ResourceDeposit>();
    public static Dictionary<string, WildlifeGrouping> biomes = new Dictionary<string, WildlifeGrouping>();
    public static Dictionary<string, Item> itemsList = new Dictionary<string, Item>();
    public static Dictionary<string, Tool> toolList = new Dictionary<string, Tool>();
    public static Dictionary<string, Weapon> weaponList = new Dictionary<string, Weapon>();
    public static Dictionary<string, SkillPerk> skillPerks = new Dictionary<string, SkillPerk>();
    public static Dictionary<string, BodyPart> partsList = new Dictionary<string, BodyPart>();
    /// <summary>
    /// raceTemplates holds body-plan templates, racesList the races cloned from them, and
    /// animalTemplates creatures such as the crow, also cloned from a template.
    /// </summary>
    public static Dictionary<string, Race> raceTemplates = new Dictionary<string, Race>();
    public static Dictionary<string, Race> racesList = new Dictionary<string, Race>();
    public static Dictionary<string, Race> animalTemplates = new Dictionary<string, Race>();
    public static Dictionary<string, Attribute> attributesList = new Dictionary<string, Attribute>();
    public static Dictionary<string, Skill> skillsList = new Dictionary<string, Skill>();
    public static Dictionary<string, Chamber> chambersList = new Dictionary<string, Chamber>();
    public static Dictionary<string, Structure> structuresTemplates = new Dictionary<string, Structure>();
    public static Dictionary<string, StoryBook> stories = new Dictionary<string, StoryBook>();
    public static Dictionary<string, DamageProfile> damageTypes = new Dictionary<string, DamageProfile>();


    /// <summary>
    /// Order matters: attributes before skills, because skills hold Attribute objects; skills
    /// before items, because the gambeson and sword hold Skill objects; body parts before races;
    /// races before animal templates; chambers before structures.
    /// </summary>
    public static void BuildFixed()
    {
        BuildAttributes();
        BuildSkills();
        BuildSkillPerks();
        BuildMaterials();
        BuildItems();
        BuildBodyParts();
        BuildRaces();
        BuildAnimalTemplates();
        BuildChambers();
        BuildStructures();
        BuildDamageTypes();
        WeaponBuilder.BuildFixed();
    }

    //These things need to be built after world initialization
    public static void BuildDynamic()
    {
        // Adds the new world to planes; the later calls address planes[0], which is that world
        // only if planes held nothing before the Add.
        BuildHomeworld();

        WorldBuilder.BuildTiles(Root.staticRoot.currentWorld.planes[0]);

        WorldBuilder.BuildHomeworldCulturesWithCultureBuilder(3, 3);

        Root.staticRoot.currentWorld.planes[0].beliefSets.Add(PantheonBuilder.BuildPantheon());

        WorldBuilder.BuildFactionsDebug(Root.staticRoot.cultureCountDebug);

        WeaponBuilder.BuildDynamic();
    }

    /// <summary>
    /// Registers a single 'Physical' profile with zero armor penetration, zero rating and no
    /// special effect; any further damage type needs its own typeName key.
    /// </summary>
    static void BuildDamageTypes()
    {
        DamageProfile buildingProfile = new DamageProfile();
        buildingProfile.typeName = "Physical";
        buildingProfile.armorPen = 0;
        buildingProfile.rating = 0;
        buildingProfile.special = null;

        damageTypes.Add(buildingProfile.typeName, buildingProfile);
    }

    #region materials
    /// <summary>
    /// Runs in two local stages. BuildMaterialTemplates fills a local dictionary that is dropped
    /// when this method returns. BuildTrueMaterials then clones entries from it into the shared
    /// materialsList, so the templates themselves never reach materialsList. The template stage
    /// must run first, or the lookups in the second stage throw.
    /// </summary>
    static void BuildMaterials()
    {
        Dictionary<string, ObjMaterial> materialsTemplates = new Dictionary<string, ObjMaterial>();

        void BuildMaterialTemplates()
        {
            if (logging) { Debug.Log("Building material templates..."); }

            // Each template gets one category flag in materialFlags, and it is set before any
            // clone is made from it.
            ObjMaterial flesh = new ObjMaterial("Generic flesh", "Base template of other materials. Seeing this is a bug.");
            flesh.materialFlags.Add("Meat");
            ObjMaterial metal = new ObjMaterial("Generic metal", "Template for metals, seeing this is a bug");
            metal.materialFlags.Add("Metal");
            ObjMaterial wood = new ObjMaterial("Generic wood", "Base template for wood. Should not exist on its own.");
            wood.materialFlags.Add("Wood");
            ObjMaterial fabric = new ObjMaterial("Generic fabric", "Any manner of fabric, like cotton or wool. Should not exist by itself");
            fabric.materialFlags.Add("Fabric");
            ObjMaterial stone = new ObjMaterial("Generic stone", "Template for stone");
            stone.materialFlags.Add("Stone");

            materialsTemplates.Add(flesh.materialName, flesh);
            materialsTemplates.Add(metal.materialName, metal);
            materialsTemplates.Add(stone.materialName, stone);
            materialsTemplates.Add(wood.materialName, wood);
        }

        void BuildTrueMaterials()
        {
            if (logging) { Debug.Log("Building materials..."); }

            // Each clone is renamed before it is added, because materialsList is keyed by
            // materialName and the template name would otherwise be used.
            ObjMaterial iron = (ObjMaterial)materialsTemplates["Generic metal"].Clone();
            iron.materialName = "Iron";
            iron.materialDesc = "Iron like this has been used since the dawn of time.";

            ObjMaterial wood = (ObjMaterial)materialsTemplates["Generic wood"].Clone();
            wood.materialName = "Wood";
            wood.materialDesc = "Unremarkable wood, for any number of purposes.";

            ObjMaterial stone = (ObjMaterial)materialsTemplates["Generic stone"].Clone();
            stone.materialName = "Stone";
            stone.materialDesc = "Unremarkable stone.";

            materialsList.Add(iron.materialName, iron);
            materialsList.Add(wood.materialName, wood);
            materialsList.Add(stone.materialName, stone);
        }

        if (logging) { Debug.Log("Building materials..."); }

        BuildMaterialTemplates();
        BuildTrueMaterials();

        if (logging) { Debug.Log("Building materials..."); }
    }
    #endregion

    #region items
    /// <summary>
    /// Reads skillsList, so BuildSkills must already have run; a skill name that is not there
    /// throws KeyNotFoundException. The fist is a Tool but is stored in itemsList with the plain
    /// items, under its lower-case itemName.
    /// </summary>
    static void BuildItems()
    {
        Tool fist = new Tool();
        fist.itemName = "fist";

        Item gambeson = new Item();
        gambeson.itemName = "gambeson";

        // attachedSkill holds the Skill object from skillsList itself, so every item linked to
        // 'Armor' shares that one instance.
        gambeson.attachedSkill = skillsList["Armor"];

        Item sword = new Item();
        sword.itemName = "sword";
        sword.attachedSkill = skillsList["Long Blade"];

        itemsList.Add(gambeson.itemName, gambeson);
        itemsList.Add(fist.itemName, fist);
        itemsList.Add(sword.itemName, sword);
    }
    #endregion

    #region bodyParts
    /// <summary>
    /// Builds generic part templates keyed as 'head, generic' and so on, then clones them into
    /// named humanoid, quadruped and avian parts, all stored in partsList. The specific names
    /// ('head', 'left arm', 'tail', 'wings' ...) are the keys BuildRaces looks up, so renaming a
    /// part here also needs the matching change there. Every partName must be unique across the
    /// whole method, since Add throws on a repeat.
    /// </summary>
    static void BuildBodyParts()
    {
        if (logging) { Debug.Log("Building body parts..."); }
        if (logging) { Debug.Log("Building part templates..."); }

        #region Generic templates
        BodyPart headGeneric = new BodyPart("head, generic", "head");

        BodyPart torsoGeneric = new BodyPart("torso, generic", "torso");

        BodyPart armGeneric = new BodyPart("arm, generic", "arm");

        BodyPart handGeneric = new BodyPart("hand, generic", "hand");

        BodyPart pawGeneric = new BodyPart("paw, generic", "paw");

        BodyPart tailGeneric = new BodyPart("tail, generic", "tail");

        BodyPart wingGeneric = new BodyPart("wing, generic", "wing");

        // Flags go on the generic templates before any of the clones below are made.
        handGeneric.partFlags.Add("manipulates");
        handGeneric.partFlags.Add("manipulatesFine");

        headGeneric.partFlags.Add("vitalPart");
        torsoGeneric.partFlags.Add("vitalPart");

        BodyPart legGeneric = new BodyPart("leg, generic", "leg");

        BodyPart footGeneric = new BodyPart("foot, generic", "foot");

        partsList.Add(headGeneric.partName, headGeneric);
        partsList.Add(torsoGeneric.partName, torsoGeneric);
        partsList.Add(armGeneric.partName, armGeneric);
        partsList.Add(legGeneric.partName, legGeneric);
        partsList.Add(handGeneric.partName, handGeneric);
        partsList.Add(footGeneric.partName, footGeneric);
        partsList.Add(wingGeneric.partName, wingGeneric);
        partsList.Add(pawGeneric.partName, pawGeneric);
        partsList.Add(tailGeneric.partName, tailGeneric);
        #endregion

        #region Humanoid parts
        if (logging) { Debug.Log("Building humanoid parts..."); }

        // Each part is cloned and then passed to BodyPart's constructor, and new gives every side
        // its own instance, so the left and right copies made from one template are separate
        // objects.
        BodyPart humanoidHead = new BodyPart((BodyPart)headGeneric.Clone());
        BodyPart humanoidTorso = new BodyPart((BodyPart)torsoGeneric.Clone());
        BodyPart humanoidLeftArm = new BodyPart((BodyPart)armGeneric.Clone());
        BodyPart humanoidRightArm = new BodyPart((BodyPart)armGeneric.Clone());
        BodyPart humanoidLeftHand = new BodyPart((BodyPart)handGeneric.Clone());
        BodyPart humanoidRightHand = new BodyPart((BodyPart)handGeneric.Clone());
        BodyPart humanoidLeftLeg = new BodyPart((BodyPart)legGeneric.Clone());
        BodyPart humanoidRightLeg = new BodyPart((BodyPart)legGeneric.Clone());
        BodyPart humanoidLeftFoot = new BodyPart((BodyPart)footGeneric.Clone());
        BodyPart humanoidRightFoot = new BodyPart((BodyPart)footGeneric.Clone());

        // Renaming comes before the Adds because partsList is keyed by partName, and these names
        // must not collide with each other or with the template keys.
        humanoidHead.partName = "head";
        humanoidTorso.partName = "torso";
        humanoidLeftArm.partName = "left arm";
        humanoidRightArm.partName = "right arm";
        humanoidLeftHand.partName = "left hand";
        humanoidRightHand.partName = "right hand";
        humanoidLeftLeg.partName = "left leg";
        humanoidRightLeg.partName = "right leg";
        humanoidLeftFoot.partName = "left foot";
        humanoidRightFoot.partName = "right foot";

        partsList.Add(humanoidHead.partName, humanoidHead);
        partsList.Add(humanoidTorso.partName, humanoidTorso);
        partsList.Add(humanoidLeftArm.partName, humanoidLeftArm);
        partsList.Add(humanoidRightArm.partName, humanoidRightArm);
        partsList.Add(humanoidLeftHand.partName, humanoidLeftHand);
        partsList.Add(humanoidRightHand.partName, humanoidRightHand);
        partsList.Add(humanoidLeftLeg.partName, humanoidLeftLeg);
        partsList.Add(humanoidRightLeg.partName, humanoidRightLeg);
        partsList.Add(humanoidLeftFoot.partName, humanoidLeftFoot);
        partsList.Add(humanoidRightFoot.partName, humanoidRightFoot);
        #endregion

        #region Quadruped parts
        // The quadruped reuses the generic leg template, with paws in place of feet and an added
        // tail.
        BodyPart quadFrontLeftLeg = new BodyPart((BodyPart)legGeneric.Clone());
        BodyPart quadFrontRightLeg = new BodyPart((BodyPart)legGeneric.Clone());
        BodyPart quadRearLeftLeg = new BodyPart((BodyPart)legGeneric.Clone());
        BodyPart quadRearRightLeg = new BodyPart((BodyPart)legGeneric.Clone());
        BodyPart quadTail = new BodyPart((BodyPart)tailGeneric.Clone());
        BodyPart quadFrontLeftPaw = new BodyPart((BodyPart)pawGeneric.Clone());
        BodyPart quadFrontRightPaw = new BodyPart((BodyPart)pawGeneric.Clone());
        BodyPart quadRearLeftPaw = new BodyPart((BodyPart)pawGeneric.Clone());
        BodyPart quadRearRightPaw = new BodyPart((BodyPart)pawGeneric.Clone());

        quadFrontLeftLeg.partName = "left front leg";
        quadFrontRightLeg.partName = "right front leg";
        quadRearLeftLeg.partName = "left rear leg";
        quadRearRightLeg.partName = "right rear leg";
        quadTail.partName = "tail";
        quadFrontLeftPaw.partName = "left front paw";
        quadFrontRightPaw.partName = "right front paw";
        quadRearLeftPaw.partName = "left rear paw";
        quadRearRightPaw.partName = "right rear paw";


        partsList.Add(quadFrontLeftLeg.partName, quadFrontLeftLeg);
        partsList.Add(quadFrontRightLeg.partName, quadFrontRightLeg);
        partsList.Add(quadRearLeftLeg.partName, quadRearLeftLeg);
        partsList.Add(quadRearRightLeg.partName, quadRearRightLeg);
        partsList.Add(quadTail.partName, quadTail);
        partsList.Add(quadFrontLeftPaw.partName, quadFrontLeftPaw);
        partsList.Add(quadFrontRightPaw.partName, quadFrontRightPaw);
        partsList.Add(quadRearLeftPaw.partName, quadRearLeftPaw);
        partsList.Add(quadRearRightPaw.partName, quadRearRightPaw);
        #endregion

        #region Avian construction
        // A single 'wings' part stands for both wings, and only this clone gets the 'flies' flag;
        // the generic wing template does not.
        BodyPart owlWings = new BodyPart((BodyPart)wingGeneric.Clone());
        owlWings.partName = "wings";
        owlWings.partFlags.Add("flies");

        partsList.Add(owlWings.partName, owlWings);

        if (logging) { Debug.Log("Body parts built"); }
        #endregion
    }
    #endregion
    #region race
    /// <summary>
    /// The local BuildRaceTemplates must run before BuildClassicRaces, which clones from
    /// raceTemplates. Both read partsList, so BuildBodyParts must have run first.
    /// </summary>
    static void BuildRaces()
    {
        void BuildRaceTemplates()
        {
            if (logging) { Debug.Log("Building race templates..."); }

            // 'humanoid, generic' is the exact key that BuildClassicRaces later clones from.
            Race aggregateHumanoid = new Race();
            aggregateHumanoid.raceName = "humanoid, generic";
            aggregateHumanoid.speciesDesc = "Template for humanoids. Seeing this is a bug";
            aggregateHumanoid.sentient = false;

            // Each part is cloned out of partsList instead of adding the stored object, so the
            // template gets its own part entries.
            aggregateHumanoid.parts.Add((BodyPart)partsList["head"].Clone());
            aggregateHumanoid.parts.Add((BodyPart)partsList["torso"].Clone());
            aggregateHumanoid.parts.Add((BodyPart)partsList["left arm"].Clone());
            aggregateHumanoid.parts.Add((BodyPart)partsList["right arm"].Clone());
            aggregateHumanoid.parts.Add((BodyPart)partsList["left hand"].Clone());
            aggregateHumanoid.parts.Add((BodyPart)partsList["right hand"].Clone());
            aggregateHumanoid.parts.Add((BodyPart)partsList["left leg"].Clone());
            aggregateHumanoid.parts.Add((BodyPart)partsList["right leg"].Clone());
            aggregateHumanoid.parts.Add((BodyPart)partsList["left foot"].Clone());
            aggregateHumanoid.parts.Add((BodyPart)partsList["right foot"].Clone());

            raceTemplates.Add(aggregateHumanoid.raceName, aggregateHumanoid);

            Race aggregateQuadruped = new Race();
            aggregateQuadruped.raceName = "quadrupedal, generic";
            aggregateQuadruped.speciesDesc = "template for generic four-legged creatures.";
            aggregateQuadruped.sentient = false;
            // The quadruped's head and torso are added last, after the paws, so its part order
            // differs from the humanoid template; any code that indexes parts by position must
            // allow for that.
            aggregateQuadruped.parts.Add((BodyPart)partsList["left front leg"].Clone());
            aggregateQuadruped.parts.Add((BodyPart)partsList["right front leg"].Clone());
            aggregateQuadruped.parts.Add((BodyPart)partsList["left rear leg"].Clone());
            aggregateQuadruped.parts.Add((BodyPart)partsList["right rear leg"].Clone());
            aggregateQuadruped.parts.Add((BodyPart)partsList["tail"].Clone());
            aggregateQuadruped.parts.Add((BodyPart)partsList["left front paw"].Clone());
            aggregateQuadruped.parts.Add((BodyPart)partsList["right front paw"].Clone());
            aggregateQuadruped.parts.Add((BodyPart)partsList["left rear paw"].Clone());
            aggregateQuadruped.parts.Add((BodyPart)partsList["right rear paw"].Clone());
            aggregateQuadruped.parts.Add((BodyPart)partsList["head"].Clone());
            aggregateQuadruped.parts.Add((BodyPart)partsList["torso"].Clone());
            raceTemplates.Add(aggregateQuadruped.raceName, aggregateQuadruped);

            Race aggregateBird = new Race();
            aggregateBird.raceName = "birdlike, generic";
            aggregateBird.speciesDesc = "Template for birdlike creatures. Seeing this is a bug.";
            // The bird template reuses the humanoid legs and feet, adds the single 'wings' part,
            // and never sets sentient, so it keeps Race's default.
            aggregateBird.parts.Add((BodyPart)partsList["head"].Clone());
            aggregateBird.parts.Add((BodyPart)partsList["torso"].Clone());
            aggregateBird.parts.Add((BodyPart)partsList["wings"].Clone());
            aggregateBird.parts.Add((BodyPart)partsList["left leg"].Clone());
            aggregateBird.parts.Add((BodyPart)partsList["right leg"].Clone());
            aggregateBird.parts.Add((BodyPart)partsList["left foot"].Clone());
            aggregateBird.parts.Add((BodyPart)partsList["right foot"].Clone());
            raceTemplates.Add(aggregateBird.raceName, aggregateBird);
        }

        void BuildClassicRaces()
        {
            #region Humans
            if (logging) { Debug.Log("Updating true races from templates..."); }

            // Looks up the template under the same string that BuildRaceTemplates used as
            // raceName; the race then gets its own name, description, size, hardiness and stat
            // caps.
            Race human = new Race(raceTemplates["humanoid, generic"].Clone());

            human.raceName = "Human";
            human.speciesDesc = "This is a human. Predictably unpredictable, they range between compassionate and cruel, but often imaginative and ambitious.";
            human.sentient = true;
            human.size = 30;
            human.hardiness = 3;
            // Raises the caps at indices 0 and 2 to 40; other indices keep what the clone already
            // had.
            human.statCap[0] = 40;
            human.statCap[2] = 40;

            racesList.Add(human.raceName, human);
            #endregion

            #region Greblins
            Race greblin = new Race(raceTemplates["humanoid, generic"].Clone());

            greblin.raceName = "Greblin";
            greblin.speciesDesc = "Greblins are small and mischevious creatures. It is widely believed they are either hybrids of goblins and gremlins, but this has not been confirmed.";
            greblin.sentient = true;
            greblin.size = 20;
            greblin.hardiness = 2;
            // Greblins raise indices 1 and 7 instead, so the two races differ in which caps are
            // lifted.
            greblin.statCap[1] = 40;
            greblin.statCap[7] = 40;

            racesList.Add(greblin.raceName, greblin);
            #endregion
            if (logging) { Debug.Log("Races built"); }
        }

        if (logging) { Debug.Log("Building races..."); }
        BuildRaceTemplates();
        BuildClassicRaces();
        if (logging) { Debug.Log("Races built"); }
    }

    /// <summary>
    /// The crow is built from the bird template and kept in animalTemplates.
    /// </summary>
    static void BuildAnimalTemplates()
    {
        if (logging) { Debug.Log("Building animal templates"); }

        // Needs BuildRaces to have filled raceTemplates first, or this lookup throws
        // KeyNotFoundException.
        Race crow = new Race(raceTemplates["birdlike, generic"].Clone());

        crow.raceName = "Crow";
        crow.speciesDesc = "A medium-sized black bird seen nearly everywhere, it eats nearly everything.";
        crow.size = 5;
        crow.hardiness = 1;
        animalTemplates.Add(crow.raceName, crow);
    }
    #endregion
    
    #region attributes/skills
    /// <summary>
    /// Nine attributes keyed by attributeName; BuildSkills looks them up by these exact strings, so
    /// it must run after this.
    /// </summary>
    public static void BuildAttributes()
    {
        if (logging) { Debug.Log("Building base attributes..."); }

        Attribute creativity = new Attribute("Creativity");
        Attribute intuition = new Attribute("Intuition");
        Attribute resolve = new Attribute("Resolve");
        Attribute discipline = new Attribute("Discipline");
        Attribute intelligence = new Attribute("Intelligence");
        Attribute memory = new Attribute("Memory");
        Attribute strength = new Attribute("Strength");
        Attribute agility = new Attribute("Agility");
        Attribute endurance = new Attribute("Endurance");

        attributesList.Add(creativity.attributeName, creativity);
        attributesList.Add(intuition.attributeName, intuition);
        attributesList.Add(resolve.attributeName, resolve);
        attributesList.Add(discipline.attributeName, discipline);
        attributesList.Add(intelligence.attributeName, intelligence);
        attributesList.Add(memory.attributeName, memory);
        attributesList.Add(strength.attributeName, strength);
        attributesList.Add(agility.attributeName, agility);
        attributesList.Add(endurance.attributeName, endurance);

        if (logging) { Debug.Log("Base attributes built"); }
    }

    /// <summary>
    /// Each Skill gets a name, the Attribute object from attributesList that it is tied to, and a
    /// lower-case category string ('martial', 'cerebral', 'environmental' or 'social'). Keys come
    /// from skillName, not from the variable names.
    /// </summary>
    public static void BuildSkills()
    {
        if (logging) { Debug.Log("Building skills..."); }

        //--Martial--
        Skill armor = new Skill("Armor", Content.attributesList["Endurance"], "martial");
        Skill dodge = new Skill("Dodge", Content.attributesList["Agility"], "martial");
        // Registered under 'Long Blade', though the variable is named swordsmanship; BuildItems
        // looks up this key for the sword.
        Skill swordsmanship = new Skill("Long Blade", Content.attributesList["Discipline"], "martial");

        Skill mace = new Skill("Mace", Content.attributesList["Discipline"], "martial");
        Skill axe = new Skill("Axe", Content.attributesList["Discipline"], "martial");
        Skill poleaxe = new Skill("Poleaxe", Content.attributesList["Discipline"], "martial");

        Skill unarmed = new Skill("Unarmed", Content.attributesList["Discipline"], "martial");
        Skill whip = new Skill("Whip", Content.attributesList["Discipline"], "martial");

        skillsList.Add(armor.skillName, armor);
        skillsList.Add(dodge.skillName, dodge);
        skillsList.Add(swordsmanship.skillName, swordsmanship);

        skillsList.Add(mace.skillName, mace);
        skillsList.Add(axe.skillName, axe);
        skillsList.Add(poleaxe.skillName, poleaxe);

        skillsList.Add(unarmed.skillName, unarmed);
        skillsList.Add(whip.skillName, whip);

        //--Cerebral--
        Skill tactics = new Skill("Tactics", Content.attributesList["Intelligence"], "cerebral");
        skillsList.Add(tactics.skillName, tactics);

        //--Environmental--
        Skill acrobatics = new Skill("Acrobatics", Content.attributesList["Agility"], "environmental");
        Skill athletics = new Skill("Athletics", Content.attributesList["Endurance"], "environmental");
        Skill stealth = new Skill("Stealth", Content.attributesList["Discipline"], "environmental");
        Skill observation = new Skill("Observation", Content.attributesList["Intelligence"], "environmental");

        skillsList.Add(acrobatics.skillName, acrobatics);
        skillsList.Add(athletics.skillName, athletics);
        skillsList.Add(stealth.skillName, stealth);
        skillsList.Add(observation.skillName, observation);

        //--Social--
        Skill persuade = new Skill("Persuade", Content.attributesList["Creativity"], "social");
        Skill leadership = new Skill("Leadership", Content.attributesList["Memory"], "social");

        skillsList.Add(persuade.skillName, persuade);
        skillsList.Add(leadership.skillName, leadership);

        if (logging) { Debug.Log("Skills built"); }
    }

    /// <summary>
    /// Each perk is built with a name and the value 1 and keyed by perkName. The comments group
    /// them by skill, but nothing in this method links a perk to a Skill object.
    /// </summary>
    static void BuildSkillPerks()
    {
        //--Swordsmanship--
        SkillPerk counter = new SkillPerk("Counter", 1);
        skillPerks.Add(counter.perkName, counter);

        //--Spear--
        SkillPerk reach = new SkillPerk("Reach", 1);
        skillPerks.Add(reach.perkName, reach);

        //--Unarmed--
        SkillPerk disarm = new SkillPerk("Disarm", 1);
        skillPerks.Add(disarm.perkName, disarm);

        SkillPerk trip = new SkillPerk("Trip", 1);
        skillPerks.Add(trip.perkName, trip);

        //--Mace--
        SkillPerk heavyStrikes = new SkillPerk("Heavy Strikes", 1);
        skillPerks.Add(heavyStrikes.perkName, heavyStrikes);

        //--Axe--
        SkillPerk pierce = new SkillPerk("Piercing Strikes", 1);
        skillPerks.Add(pierce.perkName, pierce);

        //--Armor--
        SkillPerk highGuard = new SkillPerk("High Guard", 1);
        skillPerks.Add(highGuard.perkName, highGuard);
    }
    #endregion

    /// <summary>
    /// Creates the homeworld and a founding culture tagged 'ancients', names the world with that
    /// culture's language, and stores the culture in the first plane's deadCultures. Reset is
    /// called on the shared WorldBuilder.languageBuilder only after its cultureName has been read.
    /// </summary>
    static void BuildHomeworld()
    {
        World homeworld = new World();

        Culture homeworldFoundingCulture = new Culture();

        homeworldFoundingCulture.cultureWords = WorldBuilder.languageBuilder.GreatBuild();
        // cultureName is read from the builder after GreatBuild has run, so this line must follow
        // the one above.
        homeworldFoundingCulture.cultureName = WorldBuilder.languageBuilder.cultureName;
        // Keyed by the tag's display name ('Ancients'), the same way SetTags keys its tags.
        homeworldFoundingCulture.cultureTags.Add(CultureBuilder.cultureTagsIndex["ancients"].name, CultureBuilder.cultureTagsIndex["ancients"]);

        homeworld.worldName = homeworldFoundingCulture.cultureWords.GeneratePersonalName();

        Root.staticRoot.currentWorld.planes.Add(homeworld);
        // planes[0] is the world added just above only if planes held nothing before that Add.
        Root.staticRoot.currentWorld.planes[0].deadCultures.Add(homeworldFoundingCulture);

        WorldBuilder.languageBuilder.Reset();
    }

    static void DebugBuildCapital()
    {
    }

    /// <summary>
    /// Chambers keyed by chamberName; BuildStructures reads them, so this must run first.
    /// </summary>
    public static void BuildChambers()
    {
        Chamber quarters = new Chamber("quarters", "quarters");
        Chamber kitchen = new Chamber("kitchen", "kitchen");

        chambersList.Add(quarters.chamberName, quarters);
        chambersList.Add(kitchen.chamberName, kitchen);
    }

    public static void BuildStructures()
    {
        Structure houseTemplate = new Structure();

        houseTemplate.structureName = "commoner house";

        // The template's rooms list holds the chamber objects from chambersList themselves, not
        // copies, so an edit to one is seen through both.
        houseTemplate.rooms.Add(chambersList["quarters"]);
        houseTemplate.rooms.Add(chambersList["kitchen"]);

        structuresTemplates.Add(houseTemplate.structureName, houseTemplate);
    }

}
