/*
 * Constructing a CombatReport passes the string returned by BuildReport straight to
 * Common.SendReport, so creating the object is what sends the report.
 */
using UnityEngine;

public class CombatReport //report of an exchange of blows
{
  private string totalReport = "";

  //Combatants by escalation
  private string striker = "";
  private string guard = "";
  private DeepDescription strikerDesc;
  private DeepDescription guardDesc;

  //Equipment variables
  private string strikingWeaponName = "";
  private DeepDescription swordDesc;
  private string guardingWeaponName = "";
  private DeepDescription shieldDesc;

  //Profile library  
  private DamageProfile strikerProfile;
  private DamageProfile guardProfile; 

  public CombatReport (Character striker, Character strikee, DamageProfile strikerProf, DamageProfile guardProf, short margin)
  {
    // Sending happens inside the constructor, so each new CombatReport sends exactly one report
    // and callers need not keep the instance.
    Common.SendReport(BuildReport());
  }

  string BuildReport()
  {
    return "";
  }

}
