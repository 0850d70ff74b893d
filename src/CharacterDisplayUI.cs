/*
 * Fills the character sheet from Root.heroStatic. Name, race, culture, patron deity, attributes
 * and known skills are written once each time the panel is enabled. Update does nothing, so the
 * sheet does not change while it stays open. CloseButton returns the game menu to its waiting
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class CharacterDisplayUI : MonoBehaviour
{
    public GameObject skillLabelTemplate;
    public GameObject skillPanel; //ScrollView is the parent

    public TextMeshProUGUI nameplate;
    public TextMeshProUGUI racedisplay;
    public TextMeshProUGUI culturedisplay;
    public TextMeshProUGUI deityDisplay;
    public TextMeshProUGUI basicSkillDisplay;
    public TextMeshProUGUI[] attributeLabels;

    public TextMeshProUGUI[] skillLabels;

    private void OnEnable()
    {
        DisplayName();
        DisplayRace();
        DisplayCulture();
        DisplayDeity();
        DisplayAttributes();
        DisplaySkills();
    }

    void Update()
    {

    }

    void DisplayName()
    {
        nameplate.text = "Name: " + Root.heroStatic.characterName;
    }

    void DisplayRace()
    {
        racedisplay.text = "Race: " + Root.heroStatic.characterRace.raceName;
    }

    void DisplayDeity()
    {
        deityDisplay.text = "Patron Deity: " + Root.heroStatic.patronDeityRef;
    }

    void DisplayCulture()
    {
        culturedisplay.text = "Culture: " + Root.heroStatic.characterCulture.cultureName;
    }

    void DisplayAttributes()
    {
        Character playerFocus = Root.heroStatic;
        // Attribute values are copied to a list for index access. attributeLabels needs at least
        // as many entries as attributeSet, and each label gets the name followed by the rank.
        List<Attribute> playerAttributes = new List<Attribute>(playerFocus.attributeSet.Values);

        for(ushort x = 0; x < playerFocus.attributeSet.Count; x++)
        {
            attributeLabels[x].text = playerAttributes[x].attributeName;
            attributeLabels[x].text += " " + playerAttributes[x].attributeRank.ToString();
        }
    }

    void DisplaySkills()
    {
        Character playerFocus = Root.heroStatic;
        List<Skill> playerSkills = new List<Skill>(playerFocus.skillSet.Values);

        List<Skill> knownSkills = new List<Skill>();

        for(short p = 0; p < playerFocus.skillSet.Count; p++)
        {
            // Only skills of rank 1 or higher are listed; rank 0 skills count as unknown.
            if(playerSkills[p].skillRank >= 1)
            {
                knownSkills.Add(playerSkills[p]);
            }
        }

        if (knownSkills.Count > 0)
        {
            // The text is rebuilt from empty with one skill per line; for example, Smithing at
            // rank 2 becomes "Smithing 2" plus a newline.
            basicSkillDisplay.text = "";
            for (short q = 0; q < knownSkills.Count; q++)
            {
                basicSkillDisplay.text += knownSkills[q].skillName + " " + knownSkills[q].skillRank.ToString();
                basicSkillDisplay.text += "\n";
            }
        }
        else
        {
            // Shown when every skill is still at rank 0 or the skill set is empty.
            basicSkillDisplay.text = "No skills known yet";
        }
    }

    public void CloseButton()
    {
        GUI.gameMenu = GUI.GameMenus.waiting;
    }
}
