/*
 * Serializable record of one culture: its language, description, revered and cursed plants and
 * animals, tags and traditional weapons keyed by name, and homeland biome. CultureBuilder fills a
 * fresh instance, while the copy constructor shares most references with its origin.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Culture
{
	public string cultureName = "cultureName";
	public Language cultureWords = new Language();
	public string description = "description";
	public Plant  reveredPlant;
	public Plant cursedPlant;
	public Race reveredAnimal;
	public Race cursedAnimal;
	public Architecture buildings;
	/// <summary>
	/// Keyed by the tag's display name, for example 'Ancients'.
	/// </summary>
	public Dictionary<string, CultureTag> cultureTags = new Dictionary<string, CultureTag>();
	public Dictionary<string, Weapon> traditionalWeapons = new Dictionary<string, Weapon>();
	public Biome homeland;

	/// <summary>
	/// Filled from cultureTags by CultureBuilder once tag selection is done.
	/// </summary>
	public List<CultureTag> debugTagList = new List<CultureTag>();//Debugging list
	public List<Weapon> debugWeaponList = new List<Weapon>();//Debugging list

	public Culture()
	{ }
	public Culture(string name)
    {
		cultureName = name;
    }

	/// <summary>
	/// cultureWords and homeland are copied by reference and shared with the origin. buildings is
	/// cloned when the origin has any.
	/// </summary>
	public Culture(Culture origin)
    {
		cultureName = origin.cultureName;
		cultureWords = origin.cultureWords;
		description = origin.description;
		homeland = origin.homeland;
		buildings = origin.buildings?.Clone();

		if (origin.reveredPlant != null) { reveredPlant = origin.reveredPlant; }
		if (origin.reveredAnimal != null) { reveredAnimal = origin.reveredAnimal; }
		if (origin.cursedPlant != null) { cursedPlant = origin.cursedPlant; }
		if (origin.cursedAnimal != null) { cursedAnimal = origin.cursedAnimal; }
		if (cultureTags != null) { cultureTags = origin.cultureTags.ShallowCopy(); }
    }

    public Culture Clone()
	{ return new Culture(this); }

    /// <summary>
    /// Uses cultureWords, which cloned cultures share with their origin, so a clone draws names
    /// from the same language object.
    /// </summary>
    public string GenerateCharacterName()
    {
        return cultureWords.GeneratePersonalName();
    }

}
