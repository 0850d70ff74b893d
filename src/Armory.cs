/*
 * Holds three equipped slots, each starting as a new default item or weapon instead of null.
 */
using System;
using UnityEngine;

[Serializable]

public class Armory : GameStuff
{
    public Item equippedChest = new Item();
    public Weapon equippedWeapon = new Weapon();
    public Item equippedShield = new Item();

}
