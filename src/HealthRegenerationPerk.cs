/*
 * A perk asset carrying a regeneration amount; its overrides only switch isActive, the same as the
 * base perk.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Perks/Health Regeneration Perk")]
public class HealthRegenerationPerk : Perk
{
    public float healthRegenAmount = 5f;

    public override void OnPerkActivated()
    {
        isActive = true;
    }

    public override void OnPerkDeactivated()
    {
        isActive = false;
    }
}
