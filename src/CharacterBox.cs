/*
 * Keeps a HUD box showing the hero's name, wound percentage and location. The name is set on
 * enable, wounds are redrawn every frame from Root.heroStatic, and the location text arrives
 * through the Common.UpdateLocGUI event.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class CharacterBox : MonoBehaviour
{
    public Root root;

    public TextMeshProUGUI playerText;
    public TextMeshProUGUI healthText;
    public TextMeshProUGUI locationText;

    private void Awake()
    {
        // A root assigned in the inspector is kept; otherwise the scene object named "Root" is
        // looked up.
        if(root == null)
        {
            root = GameObject.Find("Root").GetComponent<Root>();
        }
    }

    private void Start()
    {
        Common.UpdateLocGUI += DisplayLocation;
    }

    private void OnDestroy()
    {
        // Unsubscribing stops the event from calling DisplayLocation on a destroyed box.
        Common.UpdateLocGUI -= DisplayLocation;
    }

    private void Update()
    {
        DisplayWounds();
    }

    private void OnEnable()
    {
        playerText.text = Root.heroStatic.characterName; //Remember...root.playerControlled returns null, there's nothing there when the CB loads like this
    }

    private void DisplayWounds()
    {
        // Casting before dividing keeps the fraction: 6 of 10 HP gives 0.6, which is shown as a
        // percentage in yellow.
        float woundsRatio = (float)Root.heroStatic.debugHP[0] / Root.heroStatic.debugHP[1];
        healthText.text = "Wounds " + woundsRatio.ToString("P");

        if(woundsRatio >= 0.8) { healthText.color = Color.green; }
        if(woundsRatio < 0.8 && woundsRatio >= 0.5) { healthText.color = Color.yellow; }
        // At exactly 0.5 the yellow set above is overwritten with red. Ratios between 0 and 0.01
        // match no branch and keep the last color.
        if(woundsRatio <= 0.5 && woundsRatio >= 0.01) { healthText.color = Color.red; }
        if(woundsRatio <= 0.0f) { healthText.color = Color.black; }
    }

    void DisplayLocation(string label)
    {
        Debug.Log("Updating GUI");
        locationText.text = label;
    }
}
