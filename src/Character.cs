/*
 * Holds one character's identity, race, culture, attributes, skills, equipment and location.
 * RandomCharacter picks a random culture and race before Initialize runs. Initialize clones every
 * global attribute and skill and relinks each skill to this character's own attribute copy. Revise
 * then applies the race's stat caps and sizes limb HP from Endurance. Damage goes to a random body
 * part, and the character counts as dead once any vital part reaches zero HP.
 */
using System;
using System.Collections.Generic;
using UnityEngine;




[Serializable]
public class Character : GameStuff, IReference, IReference.IGrammar, IDamage //do NOT implement manual clone. This object will be destroyed in the new character creator UI passthrough, or in a global list if in other use. I may refit it to be a new way though.
{

    //Names rarely change per-character, so they use a string insead
    public string characterName = "characterName";

    //Temp group within clone character mod stack
    public string characterDesc = "Default description";
    public char characterGender = '0';
    public DeepDescription characterDeep = new DeepDescription();

    //Dic Group (these can be used later for stuff that mods, e.g. attribute xp gain)
    public Dictionary<string, Attribute> attributeSet = new Dictionary<string, Attribute>();
    public Dictionary<string, Skill> skillSet = new Dictionary<string, Skill>();

    //Struct Group 
    public Culture characterCulture;
    public Race characterRace;
    public FactionAssets stuff = new FactionAssets();
    public Armory weaponSet = new Armory();

    public string patronDeityRef;

    //rngstuff
    public Int16[] debugHP = { 10, 10 };

    public List<string> characterFlags = new List<string>();

    //World Location
    public TimeStamp birthday;
    public bool onWorldMap;
    public Address worldLoc;
    public Structure cityLoc;

    //instance state

    public List<Outside> outside = new List<Outside>();

    public static event CharacterBasicEvents CharacterGeneralBroadcast;
    public static event CharacterBasicEvents ReportDead;




    public Character() { }

    public Character(string nameIn, string raceIn, char gender)
    {
        characterName = nameIn;
        // This constructor does not run Initialize, so the attribute and skill sets stay empty.
        characterRace = Content.racesList[raceIn].Clone();
        characterGender = gender;
    }

    public static Character RandomCharacter()
    {
        Character randomCharacter = new Character();

        randomCharacter.characterCulture = Root.staticRoot.currentWorld.planes[0].cultureGroupsList.RandomThing();
        randomCharacter.characterName = randomCharacter.characterCulture.cultureWords.GeneratePersonalName();
        randomCharacter.characterRace = Content.racesList.RandomThing().Clone();




        // Race must be set first, since Revise reads its stat caps and body parts; Initialize
        // already calls Revise, so the next line repeats it.
        randomCharacter.Initialize(); //order of ops
        randomCharacter.Revise();
        randomCharacter.DebugRevise(); //messes up summ


        return randomCharacter;
    }

    public void Subscribe()
    {

        //called to subscribe to events in set-up after instantiation
    }

    public void Unsubscribe()
    {

    }


    //Getter Series
    public string GetName()
    {
        return characterName;
    }
    public string GetDesc()
    {
        return characterDesc;
    }

    public DeepDescription GetDeep()
    {
        return characterDeep;
    }

    /// <summary>
    /// Only 'f' and 'm' are recognised; any other gender character gives the neuter form.
    /// </summary>
    public string HeShe()
    {
        string placeholder = "it";
        if (characterGender == 'f')
        {
            placeholder = "she";
        }
        if (characterGender == 'm')
        {
            placeholder = "he";
        }

        return placeholder;
    }

    public string HisHer()
    {
        string placeholder = "its";
        if (characterGender == 'f')
        {
            placeholder = "her";
        }
        if (characterGender == 'm')
        {
            placeholder = "his";
        }

        return placeholder;
    }

    public string HimHer()
    {
        string placeholder = "it";
        if (characterGender == 'f')
        {
            placeholder = "her";
        }
        if (characterGender == 'm')
        {
            placeholder = "him";
        }

        return placeholder;
    }





    //pass damage along
    public void TakeDamage(DamageProfile damageType)
    {
        // Each hit lands on one randomly chosen body part.
        characterRace.parts.RandomThing().TakeDamage(damageType);
    }


    private void Initialize()
    {
        void SetAttributes()
        {
            foreach (Attribute atInt in Content.attributesList.Values)
            {
                Attribute niceAtt = (Attribute)atInt.Clone();
                // Dictionary.Add throws if two global attributes share a name.
                attributeSet.Add(niceAtt.attributeName, niceAtt);
            }
        }

        void SetSkills()
        {
            foreach (Skill skInt in Content.skillsList.Values)
            {
                Skill niceSki = (Skill)skInt.Clone();
                // Runs after SetAttributes because it looks up this character's own attribute copy
                // by name, so the skill grows that copy instead of the global template.
                niceSki.baseAttribute = MatchAttribute(niceSki.baseAttribute);
                skillSet.Add(niceSki.skillName, niceSki);
            }
        }

        SetAttributes();
        SetSkills();
        Revise();


    }



    public void UseSkill(string skillName)
    {
        MatchSkill(skillName).ActivateSkill();
    }

    public bool CalcCharacterDead()
    {
        bool characterDead = false;
        Int16 disabledVitalParts = 0;

        Debug.Log("Character::CalcCharacterDead: Checking wounds");


        foreach (BodyPart part in characterRace.parts)
        {
            // Only parts flagged "vitalPart" count; any single one at zero HP or below makes the
            // character dead.
            if (part.partFlags.Contains("vitalPart"))
            {
                if (part.hp[0] <= 0)
                {

                    disabledVitalParts += 1;
                    Debug.Log("Character::CalcCharacterDead: Found disabled vital part");


                }
            }
        }

        Debug.Log("Character::CalcCharacterDead: Counting wounds");

        if (disabledVitalParts >= 1)
        {
            Debug.Log("Character::CalcCharacterDead: Found deceased. Firing signal flare");

            if (disabledVitalParts >= 1)
            {
                characterDead = true;
            }
        }

        Debug.Log("Character::CalcCharacterDead: Function concluded");

        return characterDead;
    }



    public Skill MatchSkill(string skillName)
    {
        // Dictionary indexing throws KeyNotFoundException for an unknown skill name.
        return skillSet[skillName];
    }

    public Skill MatchSkill(Skill outsiderSkill)
    {
        return skillSet[outsiderSkill.skillName];
    }

    public Attribute MatchAttribute(Attribute outsideAttribute)
    {
        return attributeSet[outsideAttribute.attributeName];
    }

    public float GetWounds()
    {
        float bestHP = 0;
        float currentHP = 0;

        foreach (BodyPart part in characterRace.parts)
        {
            currentHP += part.hp[0];
            bestHP += part.hp[1];

        }

        // Ratio of summed current to summed maximum HP, e.g. parts at 5/10 and 10/10 give 15/20 =
        // 0.75; with no parts this is 0/0, which yields NaN.
        return (currentHP / bestHP);
    }

    public void Revise()
    {
        UInt16 i = 0;
        foreach (Attribute attribute in attributeSet.Values)
        {



            // Caps are paired by position: the i-th attribute in enumeration order gets
            // statCap[i], so statCap needs at least as many entries as there are attributes.
            attribute.raceMax = characterRace.statCap[i];
            i++;



        }

        //recalcs limb health for state-based HP
        characterRace.ReviseLimbHP(attributeSet["Endurance"].attributeRank);
    }

    public void DebugRevise()
    {
        // Only the maximum is set, e.g. Endurance rank 3 gives 13; current debug HP is untouched.
        debugHP[1] = (Int16)(attributeSet["Endurance"].attributeRank + 10);
    }





}
