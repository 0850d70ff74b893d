/*
 * Generates a random culture for a given biome. It picks revered and cursed plants and animals
 * from the biome's stocks, makes three tag draws from cultureTagsIndex under requirement and
 * conflict rules, builds a language and name, and writes a description. Working state lives in
 * static fields that are reset at the start of each BuildCulture call, so calls must not overlap.
 * The Set steps run in a fixed order because SetDescription reads the plants and animals chosen
 * earlier.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public static class CultureBuilder
{
	static Culture babyCulture = new Culture();
	static World homeworld = null;

	/// <summary>
	/// Keys are lower case, while each CultureTag.name is capitalised. A requiredTag of 'none'
	/// marks a tag that is available from the start, and a conflictingTag of 'none' means no
	/// conflict; any other requiredTag names the tag that must be picked first, as Berserkers need
	/// 'warriors'. Ancients requires 'debug', and no tag here has that name, so SetTags never
	/// offers it; BuildHomeworld assigns it directly.
	/// </summary>
	public static readonly Dictionary<string, CultureTag> cultureTagsIndex = new Dictionary<string, CultureTag>
	{
		{ "pacifists", new CultureTag("Pacifists", 1, "warriors", "none")},
		{ "warriors", new CultureTag("Warriors", 1, "pacifists", "none")},
		{ "ancients", new CultureTag("Ancients", 0, "forbidden", "debug")},
		{ "merchants", new CultureTag("Merchants", 3, "pirates", "none")},
		{ "pirates", new CultureTag("Pirates",2, "merchants", "none")},
		{ "nomads", new CultureTag("Nomads", 2,"settled", "none")},
		{ "settled", new CultureTag("Settled",1, "nomads", "none")},
		{"cultists", new CultureTag("Cultists", 0, "none", "none")},
		{ "healers", new CultureTag("Healers", 3, "none", "none")},
		{ "mystics", new CultureTag("Mystics", 4, "none", "scholars")},
		{ "scholars", new CultureTag("Scholars", 3, "none", "none")},
		{ "assassins", new CultureTag("Assassins", 4, "none", "warriors")},
		{ "archers", new CultureTag("Archers", 4, "none", "warriors")},
		{ "swordsmen", new CultureTag("Swordsmen", 5, "none", "warriors")},
		{ "paladins", new CultureTag("Paladins", 5, "none", "warriors")},
		{ "berserkers", new CultureTag("Berserkers", 6, "none", "warriors")},
		{ "craftsmen", new CultureTag("Craftsmen", 1, "none", "none")},
		{ "artists", new CultureTag("Artists", 1, "none", "none")},
		{ "metal1Forging", new CultureTag("Secrets of {metal1} Forging", 1, "none","craftsmen")},
		{ "metal2Forging", new CultureTag("Secrets of {metal2} Forging", 1, "none","craftsmen")},
		{ "metal3Forging", new CultureTag("Secrets of {metal3} Forging", 1, "none","craftsmen")}
	};

	struct TagSelectionData { public bool debugging; public List<CultureTag> permittedTags; }
	static List<CultureTag> permittedTags = new List<CultureTag>();

	public static Culture BuildCulture(Biome biomeIn, World homeworldIn)
	{
		// Reassigned on every call, so a culture returned by an earlier build is not changed by a
		// later one.
		babyCulture = new Culture();
		homeworld = null;

		babyCulture.homeland = biomeIn;
		homeworld = homeworldIn;

		// SetPlants and SetAnimals read homeland.plants and homeland.critters, so homeland must be
		// set above before they run.
		SetPlants();
		SetAnimals();
		SetTags();
		SetWords();
		SetArchitecture();
		SetDescription();


		// Takes a snapshot of the tag values once the tags are final.
		DebugSetTagList();

		return babyCulture;
	}
	static void DebugSetTagList()
    {
		babyCulture.debugTagList = babyCulture.cultureTags.ListValues();
    }
	#region Setting elements
	/// <summary>
	/// Collects the assignedRace of each wildlife stack, picks one as revered, removes it, and
	/// picks the cursed animal from the rest. The two can still match if the same Race appears in
	/// two stacks, because Remove drops only the first match.
	/// </summary>
	static void SetAnimals()
	{
		List<Race> animalList = new List<Race>();
		
		foreach(WildlifeStack stack in babyCulture.homeland.critters.Values)
		{
			animalList.Add(stack.assignedRace);
		}

		babyCulture.reveredAnimal = animalList.RandomThing();
		animalList.Remove(babyCulture.reveredAnimal);
		babyCulture.cursedAnimal = animalList.RandomThing();
	}

	/// <summary>
	/// Same pattern as SetAnimals, applied to plants.
	/// </summary>
	static void SetPlants()
	{
		List<Plant> plantList = new List<Plant>();

		foreach (PlantStack stack in babyCulture.homeland.plants.Values)
		{
			plantList.Add(stack.assignedPlant);
		}

		babyCulture.reveredPlant = plantList.RandomThing();
		plantList.Remove(babyCulture.reveredPlant);
		babyCulture.cursedPlant = plantList.RandomThing();
	}

	static void SetArchitecture()
    {

    }

	/// <summary>
	/// Seeds the pool with every tag whose requiredTag is 'none', then draws three times. Each pick
	/// is added to the culture and removed from the pool, tags that require it join the pool, and
	/// its conflict is stripped out. Worked through with Lowercase() on both sides of each
	/// comparison: picking Warriors adds Assassins, Archers, Swordsmen, Paladins and Berserkers and
	/// removes Pacifists.
	/// </summary>
	static void SetTags()
    {
		TagSelectionData data;
		data.debugging = false;
		// Number of draws; each iteration adds one tag.
		short permissableMaxTags = 3;
		
		data.permittedTags = new List<CultureTag>();

		AddPermittedTags("none", ref data);

		for (short i = 0; i < permissableMaxTags; i++)
        {

			CultureTag tag = data.permittedTags.RandomThing();//Grab a random tag from the list of permitted ones
			babyCulture.cultureTags.AddToDictionary(tag.name, tag); //Add that tag to the culture

			data.permittedTags.Remove(tag); // Remove that tag from permitted tags, prevents duplicates
			if (data.debugging) Debug.Log("Picking a tag: " + tag.name);

			if (data.debugging) Debug.Log("Adjusting lists for permitted tags");
			// The picked tag's display name serves as the requirement string.
			AddPermittedTags(tag.name, ref data);

			// This drops the conflicting tag itself and the tags it would unlock, so "warriors" can't
			// be picked after "pacifists".
			if (tag.conflictingTag != "none")
			{
				if (data.debugging) Debug.Log("Removing conflicting tags from list: " + tag.conflictingTag);
				RemoveConflictingTags(tag.conflictingTag, ref data);
			}
			
			if (data.debugging) Debug.Log("Loop iteration complete.");
		}
		if (data.debugging) Debug.Log("Tags assigned");
	}

	static void SetWords()
    {
		LanguageBuilder builder = new LanguageBuilder();

		// A fresh LanguageBuilder is used for each culture, and the culture's name is read from it
		// after GreatBuild.
		babyCulture.cultureWords = builder.GreatBuild();
		babyCulture.cultureName = builder.cultureName;
    }

	static void SetDescription()
    {
		string biome = babyCulture.homeland.biomeName;
		// Dereferences the picks made by SetAnimals and SetPlants, so those must have run first.
		string reveredAnimal = babyCulture.reveredAnimal.raceName;
		string reveredPlant = babyCulture.reveredPlant.plantName;
		string cursedAnimal = babyCulture.cursedAnimal.raceName;
		string cursedPlant = babyCulture.cursedPlant.plantName;

		// string.Format fills the placeholders in this order: biome, revered animal, revered
		// plant, cursed animal, cursed plant.
		babyCulture.description = "A people living among the {0}. They favor the {1} and {2}, but dislike the {3} and {4}.";
		babyCulture.description = string.Format(babyCulture.description, biome, reveredAnimal, reveredPlant, cursedAnimal, cursedPlant);
	}
	#endregion

	#region PermittedTagsHandling
	/// <summary>
	/// Adds every indexed tag whose requiredTag matches requirementMet, with both sides passed
	/// through Lowercase(). data is a struct, so it is passed by ref to act on the caller's
	/// variable instead of a copy.
	/// </summary>
	static void AddPermittedTags(string requirementMet, ref TagSelectionData data)
    {
		if (data.debugging) Debug.Log("Adding tags based on requirement: " + requirementMet);
		foreach (CultureTag tag in cultureTagsIndex.ListValues())
        {
			if (tag.requiredTag.Lowercase() == requirementMet.Lowercase())
            {
				data.permittedTags.AddToList(tag);
            }
		}
    }

	static void RemoveConflictingTags(string conflictingTag, ref TagSelectionData data)
    {
		if (data.debugging) Debug.Log("Removing tags based on conflicts: " + conflictingTag);
		// Iterates a ToArray snapshot, because removing from a List while enumerating it directly
		// throws InvalidOperationException.
		foreach (CultureTag tag in data.permittedTags.ToArray())
		{
			// Drops the conflicting tag itself and every tag that requires it.
			if (tag.requiredTag.Lowercase() == conflictingTag.Lowercase() || tag.name.Lowercase() == conflictingTag.Lowercase())
			{
				data.permittedTags.Remove(tag);
			}
		}
	}
	#endregion
}

/// <summary>
/// A value type: List.Remove on permittedTags matches by field values, since struct equality
/// compares fields.
/// </summary>
[Serializable]
public struct CultureTag
{
	public string name;
	public ushort rating;
	public string conflictingTag;
	public string requiredTag;

	public CultureTag(string nameIn, ushort ratingIn, string conflictingTagIn, string requiredTagIn)
    {
		name = nameIn;
		rating = ratingIn;
		conflictingTag = conflictingTagIn;
		requiredTag = requiredTagIn;
    }
}
