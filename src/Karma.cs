/*
 * BankKarma moves current karma into the bank and resets current karma to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Karma
{
    public int karmaBank;
    public int currentKarma;


    public void BankKarma()
    {
        karmaBank += currentKarma;
        currentKarma = 0;
    }


}
