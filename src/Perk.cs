/*
 * A Unity ScriptableObject asset describing a perk with a karma cost and three state flags. The
 * virtual hooks set those flags, and purchasing also activates the perk. Subtypes override the
 * hooks.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Perks/Perk")]
public class Perk : ScriptableObject
{
    public string perkName = "New Perk";
    public string perkDescription = "Perk Description";
    public int karmaCost;
    public bool isUnlocked;
    public bool isPurchased;
    public bool isActive;

    public virtual void OnPerkUnlocked()
    {
        isUnlocked = true;
    }

    public virtual void OnPerkPurchased()
    {
        isPurchased = true;
        isActive = true;
    }

    public virtual void OnPerkActivated()
    {
        isActive = true;
    }

    public virtual void OnPerkDeactivated()
    {
        isActive = false;
    }
}
