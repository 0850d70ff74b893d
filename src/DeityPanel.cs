/*
 * Fills the deity page of the character sheet from the static hero each time the panel is enabled.
 * It writes name, race, culture and patron deity labels, then lists that deity's tenant names one
 * per line. The deity is looked up by the hero's patronDeityRef in the first belief set of the
 * world's first plane. The close button sets GUI.gameMenu to waiting, which closes whichever side
 * panel is open.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UI = UnityEngine.UI;

public class DeityPanel : MonoBehaviour
{
    public TextMeshProUGUI namePlate;
    public TextMeshProUGUI raceDisplay;
    public TextMeshProUGUI cultureDisplay;
    public TextMeshProUGUI deityDisplay;
    public TextMeshProUGUI playerPatronDeity;

    public TextMeshProUGUI deityExpandedDescriptor;

    public GameObject closeButton;
    void OnEnable()
    {
        DisplayName();
        DisplayRace();
        DisplayCulture();
        DisplayDeity();
        DisplayDeityMain();
        DisplayDeityTenants();

    }

    private void DisplayDeityMain()
    {
        playerPatronDeity.text = Root.heroStatic.patronDeityRef;
    }

    private void DisplayDeityTenants()
    {
        string descriptor = "";

        // The hero's patronDeityRef must name a deity in the first belief set of the first plane.
        Deity patronDeity = Root.staticRoot.currentWorld.planes[0].beliefSets[0].deities[Root.heroStatic.patronDeityRef];

        List<Tenant> tenantBuffer = new List<Tenant>(patronDeity.tenants.Values);

        // The tenants are copied into a list so they can be read by position. Two tenants named A
        // and B produce "A\nB\n".
        for(short i = 0; i < patronDeity.tenants.Count; i++)
        {
            descriptor += tenantBuffer[i].tenantName + "\n";
        }
        
        deityExpandedDescriptor.text = descriptor;
    }

    private void DisplayName()
    {
        namePlate.text = "Name: " + Root.heroStatic.characterName;
    }

    private void DisplayRace()
    {
        raceDisplay.text = "Race: " + Root.heroStatic.characterRace.raceName;
    }

    private void DisplayDeity()
    {
        deityDisplay.text = "Patron Deity: " + Root.heroStatic.patronDeityRef;
    }

    private void DisplayCulture()
    {
        cultureDisplay.text = "Culture: " + Root.heroStatic.characterCulture.cultureName;
    }

    public void CloseButton()
    {
        GUI.gameMenu = GUI.GameMenus.waiting;
    }
}
