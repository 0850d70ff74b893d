/*
 * Shows the hero's identity labels and equipped weapon on the inventory page. Name, race, culture
 * and deity are written once per enable. The weapon name and a multi-line description are rebuilt
 * every frame, so a weapon swap shows at once. Closing sets GUI back to the waiting menu.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class InventoryPanel : MonoBehaviour
{
    public TextMeshProUGUI nameplate;
    public TextMeshProUGUI racedisplay;
    public TextMeshProUGUI culturedisplay;
    public TextMeshProUGUI deityDisplay;
    public TextMeshProUGUI mainWeaponDisplay;
    public TextMeshProUGUI mainWeaponDescription;

    public GameObject closeButton;
    void Start()
    {
        
    }

    void OnEnable()
    {
        DisplayName();
        DisplayRace();
        DisplayCulture();
        DisplayDeity();
    }

    void Update()
    {
        DisplayWeaponName();
        DisplayWeaponDescription();
    }

    private void DisplayName()
    {
        nameplate.text = "Name: " + Root.heroStatic.characterName;
    }

    private void DisplayRace()
    {
        racedisplay.text = "Race: " + Root.heroStatic.characterRace.raceName;
    }

    private void DisplayDeity()
    {
        deityDisplay.text = "Patron Deity: " + Root.heroStatic.patronDeityRef;
    }

    private void DisplayCulture()
    {
        culturedisplay.text = "Culture: " + Root.heroStatic.characterCulture.cultureName;
    }

    private void DisplayWeaponName()
    {
        mainWeaponDisplay.text =Root.heroStatic.weaponSet.equippedWeapon.weaponName;
    }

    private void DisplayWeaponDescription()
    {
        string buildingDesc = Root.heroStatic.weaponSet.equippedWeapon.weaponDesc;
        
        buildingDesc += SummarizeWeaponStats();

        mainWeaponDescription.text = buildingDesc;
    }

    /// <summary>
    /// Builds the stat block in order: skill reference, class perk name, then one name and a
    /// placeholder explanation line per additional perk, with a blank line after that list. Damage
    /// and armor penetration come last, so rating 3 and armorPen 2 end in "3 Damage \n2 Armor
    /// Penetration".
    /// </summary>
    private string SummarizeWeaponStats()
    {
        string statString = Root.heroStatic.weaponSet.equippedWeapon.attachedSkillRef + "\n";
        List<SkillPerk> buffer = new List<SkillPerk>(Root.heroStatic.weaponSet.equippedWeapon.additionalPerks.ListValues());

        statString += Root.heroStatic.weaponSet.equippedWeapon.weaponClassPerk.perkName + "\n";

        if (Root.heroStatic.weaponSet.equippedWeapon.additionalPerks.Count > 0)
        {
            // The loop bound comes from the dictionary while entries are read from the list copy,
            // which can be indexed by position where the dictionary cannot.
            for (short i = 0; i < Root.heroStatic.weaponSet.equippedWeapon.additionalPerks.Count; i++)
            {
                statString += buffer[i].perkName + "\n";

                string buildingSkillPerk = "[Perk Explanation]";
                buildingSkillPerk += "\n";

                statString += buildingSkillPerk;
            }
            statString += "\n";
        }


        statString += Root.heroStatic.weaponSet.equippedWeapon.damageType.rating.ToString() + " Damage \n";
        statString += Root.heroStatic.weaponSet.equippedWeapon.damageType.armorPen.ToString() + " Armor Penetration";

        return statString;
    }

    

    public void CloseButton()
    {
        GUI.gameMenu = GUI.GameMenus.waiting;
    }
}
