/*
 * Runs a turn-based duel between the hero and the opponent of Encounter.currentFight, with all
 * state kept in static fields shared between calls. ProcessAction sends a named action to a
 * strike, parry, dodge or flee routine. Each of these rolls RollTen plus skill values for both
 * sides, changes debugHP[0] and writes mainText and summary. ProcessTurn then lets the opponent
 * swing once playerActionsCount runs out. CalcWinLose reads the HP values, and a decided fight is
 * ended by ClearCombat before a win, lose or flee story is fired. Initialize resets the turn flags
 * before a fight.
 */
using UnityEngine;

public static class Combat
{
	/// <summary>
	/// Becomes true once a strike or flee attempt is resolved, and goes back to false in Initialize
	/// and ClearCombat.
	/// </summary>
	public static bool introComplete = false;
 
    /// <summary>
    /// Set true by Initialize and by Weapon Guard, and false just before the opponent acts in
    /// ProcessTurn.
    /// </summary>
    public static bool playerTurn = true;

    /// <summary>
    /// Actions the player has left before the opponent acts. Strike and a failed duel flee each
    /// take one, Weapon Guard sets it back to 1, and Dodge leaves it unchanged. Starting from 1, a
    /// single Strike brings it to 0, and the opponent's swing follows in the same ProcessAction
    /// call.
    /// </summary>
    public static short playerActionsCount = 1; 
    public static short duelistActionsCount = 1; 

    public static string caption = "Combat Debug";

	/// <summary>
	/// If never assigned, this holds duel, the enum's first member, and duel is the only scale
	/// under which CalcWinLose reports a result.
	/// </summary>
	private static CombatScale currentCombatScale;

	/// <summary>
	/// Selects the Flee branch; if never assigned it holds duel, so the duel flee roll is used.
	/// </summary>
	private static CombatScale maxCombatScale;

	public static Encounter playerEncounter;

	public static bool[] passedTurn;


	
    /// <summary>
    /// The player's action routines overwrite this text, while AIBeginStrike appends the opponent's
    /// swing to it.
    /// </summary>
    public static string mainText; 

	public static string summary;

	/// <summary>
	/// Does not reset playerActionsCount; it only resets the flags and keeps a reference to the
	/// current fight in playerEncounter.
	/// </summary>
	public static void Initialize()
   {
        Debug.Log("Combat::Initialized");

        playerTurn = true;
	   playerEncounter = Encounter.currentFight;
	   introComplete = false;
   }

    private static void ProcessTurn() //This is just basic combat for now
	{
		Debug.Log("Combat::ProcessTurn: Thinking...");

		// While the fight lasts and neither side is down, the opponent acts only after the player has
		// used up their actions, with playerActionsCount at or below zero.
		if(Encounter.currentFight != null && CalcWinLose() == 0)//allows a player to make multiple moves.
		{
			if(playerActionsCount <= 0)
			{
				playerTurn = false;
				AITurn();
			}
		}
	}

	private static void AITurn()
	{
		Debug.Log("Combat::AITurn: Thinking...");
		AIBeginStrike();
	}

	private static void AIBeginStrike()
	{
		Debug.Log("Combat::AIBeginStrike: Thinking...");
		// The leading space separates the swing line from the player's result text, which is
		// already in mainText when this is appended.
		string strikeInformation = " {0} swings the {1} at you";
        mainText += string.Format(strikeInformation, Encounter.currentFight.duelOpponent.characterName,
			Encounter.currentFight.duelOpponent.weaponSet.equippedWeapon.weaponName);
	}

	/// <summary>
	/// A name that matches no case changes nothing but still reaches ProcessTurn. The null check in
	/// ProcessTurn matters here because a strike, a lost parry or a successful flee may already
	/// have cleared the fight.
	/// </summary>
	public static void ProcessAction(Action actionIn)
	{
        switch (actionIn.actionName)
        {
            case "Strike":
		    Strike(Root.heroStatic, Encounter.currentFight.duelOpponent);
			playerActionsCount--;
			break;

            // The parry resolves the opponent's attack itself, then returns one action to the
            // player, so ProcessTurn does not trigger a second swing.
            case "Weapon Guard":
			WeaponGuard();
			playerTurn = true;
			playerActionsCount = 1;
			break;

            case "Dodge":
			Dodge();
			break;

            case "Flee":
			Flee();
			break;
        }
		ProcessTurn();
	}

	private static string WeaponGuard()
	{
        Debug.Log("Combat::WeaponGuard: Thinking...");

        Character player = Root.heroStatic;
        Character enemy = Encounter.currentFight.duelOpponent;

        // The opponent's attack is the roll plus its weapon skill rank, its Tactics rank and that
        // skill's attribute bonus; for example 6 + 4 + 3 + 2 = 15. The player's defence below uses
        // the same formula.
        ushort aSkill = (ushort)enemy.MatchSkill(enemy.weaponSet.equippedWeapon.attachedSkillRef).skillRank;
        ushort aSkillAttribute = (ushort)enemy.MatchSkill(enemy.weaponSet.equippedWeapon.attachedSkillRef).attributeBonus;
        ushort aTactics = (ushort)enemy.skillSet["Tactics"].skillRank;
        ushort aWeaponDamage = (ushort)enemy.weaponSet.equippedWeapon.damageType.rating;
        ushort attack = (ushort)(Common.RollTen() + aSkill + aTactics + aSkillAttribute);

        ushort dSkill = (ushort)player.MatchSkill(player.weaponSet.equippedWeapon.attachedSkillRef).skillRank;
        ushort dSkillAttribute = (ushort)player.MatchSkill(player.weaponSet.equippedWeapon.attachedSkillRef).attributeBonus;
        ushort dTactics = (ushort)player.skillSet["Tactics"].skillRank;
        ushort dWeaponDamage = (ushort)player.weaponSet.equippedWeapon.damageType.rating;
        ushort defence = (ushort)(Common.RollTen() + dSkill + dTactics + dSkillAttribute);

        // UseSkill runs after both totals are fixed, so it cannot change the rolls of this
        // exchange.
        enemy.UseSkill(enemy.weaponSet.equippedWeapon.attachedSkillRef);
        enemy.UseSkill("Tactics");
        player.UseSkill(player.weaponSet.equippedWeapon.attachedSkillRef);
        player.UseSkill("Tactics");

        // Ties go to the player. On a hit, dam.rating gains the margin plus the weapon rating
        // again: with a rating of 3, attack 15 and defence 11, it becomes 3 + 4 + 3 = 10, which is
        // taken from debugHP[0].
        if (attack > defence)
        {

            DamageProfile dam = enemy.weaponSet.equippedWeapon.damageType;
            dam.rating += (short)(attack - defence + aWeaponDamage);
            player.debugHP[0] -= dam.rating;
            mainText = "You tried to parry the strike, but got hit";
            summary = "Got hit";

            // The loss check runs before ClearCombat because CalcWinLose reads
            // Encounter.currentFight, which ClearCombat sets to null. HP is set to 1 afterwards so
            // the hero is above zero after the loss.
            if (CalcWinLose() == 2)
            {
                ClearCombat();
                Common.FireStoryFlare(DuelLoseAssets.BuildLoseStory());
                player.debugHP[0] = 1;
            }
            return "";

        }
        else if (attack == defence)
        {
            mainText = "You've just barely parried the strike";
            summary = "Blocked the weapon";
            return "";
        }
        else if (attack < defence)
        {
            mainText = "You successfully parry the attack";
            summary = "Blocked the weapon";
            return "";
        }

        return "";
    }

	/// <summary>
	/// Uses the same rolls as WeaponGuard, but the player exercises Acrobatics instead of the
	/// weapon skill, and playerActionsCount is left as it is.
	/// </summary>
	private static string Dodge()
	{
        Debug.Log("Combat::Dodge: Thinking...");

        Character player = Root.heroStatic;
        Character enemy = Encounter.currentFight.duelOpponent;

        ushort aSkill = (ushort)enemy.MatchSkill(enemy.weaponSet.equippedWeapon.attachedSkillRef).skillRank;
        ushort aSkillAttribute = (ushort)enemy.MatchSkill(enemy.weaponSet.equippedWeapon.attachedSkillRef).attributeBonus;
        ushort aTactics = (ushort)enemy.skillSet["Tactics"].skillRank;
        ushort aWeaponDamage = (ushort)enemy.weaponSet.equippedWeapon.damageType.rating;
        ushort attack = (ushort)(Common.RollTen() + aSkill + aTactics + aSkillAttribute);

        ushort dSkill = (ushort)player.MatchSkill(player.weaponSet.equippedWeapon.attachedSkillRef).skillRank;
        ushort dSkillAttribute = (ushort)player.MatchSkill(player.weaponSet.equippedWeapon.attachedSkillRef).attributeBonus;
        ushort dTactics = (ushort)player.skillSet["Tactics"].skillRank;
        ushort dWeaponDamage = (ushort)player.weaponSet.equippedWeapon.damageType.rating;
        ushort defence = (ushort)(Common.RollTen() + dSkill + dTactics + dSkillAttribute);

        enemy.UseSkill(enemy.weaponSet.equippedWeapon.attachedSkillRef);
        enemy.UseSkill("Tactics");
        player.UseSkill("Acrobatics");
        player.UseSkill("Tactics");

        // The outcomes and damage follow WeaponGuard; a tie counts as a dodge.
        if (attack > defence)
        {

            DamageProfile dam = enemy.weaponSet.equippedWeapon.damageType;
            dam.rating += (short)(attack - defence + aWeaponDamage);
            player.debugHP[0] -= dam.rating;
            mainText = "You tried to dodge the strike, but got hit";
            summary = "Got hit";

            if (CalcWinLose() == 2)
            {
                ClearCombat();
                Common.FireStoryFlare(DuelLoseAssets.BuildLoseStory());
                player.debugHP[0] = 1;
            }
            return "";

        }
        else if (attack == defence)
        {
            mainText = "You've just barely jumped away";
            summary = "Dodged";
            return "";
        }
        else if (attack < defence)
        {
            mainText = "You successfully dodged";
            summary = "Dodged";
            return "";
        }

        return "";
    }

	/// <summary>
	/// Needs a non-null Encounter.currentFight, since it clears its teams before setting it to
	/// null. Nothing that reads currentFight can run after this until a new fight is set.
	/// </summary>
	public static void ClearCombat()
	{
        Debug.Log("Combat::ClearCombat: Clearing...");

		Encounter.currentFight.teams.Clear();
		Encounter.currentFight = null;
		introComplete = false;

		Common.ResetFocus();
		GUI.SetPanelActive(false);
	}

	/// <summary>
	/// Only the duel scale acts; squad and mass change nothing, and the result is true in every
	/// case. A failed flee spends one action, so with one action left the opponent swings in
	/// ProcessTurn.
	/// </summary>
	private static bool Flee()
	{
		switch (maxCombatScale)
		{
            case CombatScale.duel:
                if (TryFleeDuel())
                {
                    // TryFleeDuel has set introComplete to true, and ClearCombat returns it to
                    // false before the flee story fires.
                    ClearCombat();
                    introComplete = false;
					Common.FireStoryFlare(DuelFleeAssets.BuildFleeStory());
				}
                else
				{
                    playerActionsCount--;
				}
                break;
			case CombatScale.squad:

				break;
			case CombatScale.mass:

				break;
		}
		return true;
	}

	private static bool TryFleeDuel()
	{
        // The escape total is Tactics rank + Tactics attribute bonus + Athletics rank + roll. It
        // is taken from Root.staticRoot.currentCharacter.playerCharacter rather than
        // Root.heroStatic. For example, 3 + 2 + 4 + 6 = 15 against the opponent's 15 fails, since
        // only a strictly higher player total escapes.
        ushort playerValue = (ushort)(Root.staticRoot.currentCharacter.playerCharacter.
			MatchSkill("Tactics").skillRank + Root.staticRoot.currentCharacter.playerCharacter.MatchSkill("Tactics").attributeBonus+
			Root.staticRoot.currentCharacter.playerCharacter.MatchSkill("Athletics").skillRank + Common.RollTen());

		ushort enemyValue = (ushort)(Encounter.currentFight.duelOpponent.MatchSkill("Tactics").skillRank + Encounter.currentFight.duelOpponent.MatchSkill("Tactics").attributeBonus +
			Encounter.currentFight.duelOpponent.MatchSkill("Athletics").skillRank + Common.RollTen()); 

        Root.staticRoot.currentCharacter.playerCharacter.UseSkill("Tactics");
        Root.staticRoot.currentCharacter.playerCharacter.UseSkill("Athletics");

        introComplete = true;

		// The opponent exercises its skills only when the current world lists it in
		// independentCharacters.
		if (Root.staticRoot.currentWorld.independentCharacters.Contains(Encounter.currentFight.duelOpponent))
		{
            Encounter.currentFight.duelOpponent.UseSkill("Tactics");
            Encounter.currentFight.duelOpponent.UseSkill("Athletics");
		}

		if (playerValue > enemyValue)
		{
            return true;
		}
		else
		{
			mainText = "Couldn't get away!";
			summary = "Flee failed!";
			return false;
		}
	}

	/// <summary>
	/// Returns 0 while the fight goes on, 1 when the opponent's debugHP[0] is at or below zero and
	/// 2 when the hero's is. The opponent is checked first, so if both are down the result is 1.
	/// Outside the duel scale it returns 0.
	/// </summary>
	private static ushort CalcWinLose()
	{
		ushort DebugCalcWinLose()
		{
			if (currentCombatScale == CombatScale.duel)
			{
				if (Encounter.currentFight.duelOpponent.debugHP[0] <= 0)
				{
					return 1;
				}
				else if (Root.heroStatic.debugHP[0] <= 0)
				{
					return 2;
				}
				return 0;
			}
			return 0;
		}

        return DebugCalcWinLose();
    }


    /// <summary>
    /// Resolves one blow from striker at guard with the same totals as WeaponGuard, and damages the
    /// guard's debugHP[0]. Any pair of characters can be passed, but the end-of-fight check reads
    /// only the duel opponent and Root.heroStatic.
    /// </summary>
    public static void Strike(Character striker, Character guard)
    {
        ushort attackSkillRank = (ushort)striker.MatchSkill(striker.weaponSet.equippedWeapon.attachedSkillRef).skillRank;
        ushort attackSkillMod = (ushort)striker.MatchSkill(striker.weaponSet.equippedWeapon.attachedSkillRef).attributeBonus;
        ushort attackSkillTactics = (ushort)striker.skillSet["Tactics"].skillRank;
        ushort attackWeapon = (ushort)striker.weaponSet.equippedWeapon.damageType.rating;
        ushort totalAttack = (ushort)(Common.RollTen() + attackSkillRank + attackSkillTactics + attackSkillMod);

        ushort defenceSkillRank = (ushort)guard.MatchSkill(guard.weaponSet.equippedWeapon.attachedSkillRef).skillRank;
        ushort defenceSkillMod = (ushort)guard.MatchSkill(guard.weaponSet.equippedWeapon.attachedSkillRef).attributeBonus;
        ushort defenceSkillTactics = (ushort)guard.skillSet["Tactics"].skillRank;
        ushort defenceWeapon = (ushort)guard.weaponSet.equippedWeapon.damageType.rating;
        ushort totalDefense = (ushort)(Common.RollTen() + defenceSkillRank + defenceSkillTactics + defenceSkillMod);
  
        void StrikeDebug()
        {
            

            // Ties go to the guard, and the hit text comes from StrikeSuccess.
            if (totalAttack > totalDefense)
            {
                DamageProfile dam = striker.weaponSet.equippedWeapon.damageType;
                dam.rating += (short)(totalAttack - totalDefense + attackWeapon);
                guard.debugHP[0] -= dam.rating;
                mainText = StrikeSuccess(striker, guard);
                summary = "Hit the opponent";
            }
            else if (totalAttack == totalDefense)
            {
                mainText = "Couldn't get through the defense!";
                summary = "Barely failed to strike";
            }
            else if (totalAttack < totalDefense)
			{
                mainText = "Defense is too strong!";
                summary = "Couldn't strike the opponent";
			}
        }

		introComplete = true;

        Debug.Log("Strike: " + striker.characterName + " strikes at " + guard.characterName);

        StrikeDebug();
        // Skills are used only after StrikeDebug has resolved the blow, so they do not affect
        // these totals.
        striker.UseSkill(striker.weaponSet.equippedWeapon.attachedSkillRef);
		striker.UseSkill("Tactics");
        guard.UseSkill(guard.weaponSet.equippedWeapon.attachedSkillRef);
		guard.UseSkill("Tactics");

        // The second CalcWinLose call runs only when the first did not report a win, so
        // currentFight is still set at that point.
        if (CalcWinLose() == 1)
        {
            ClearCombat();
            Common.FireStoryFlare(DuelWinAssets.BuildWinStory());
        }
        else if (CalcWinLose() == 2)
        {
            ClearCombat();
            Common.FireStoryFlare(DuelLoseAssets.BuildLoseStory());
        }

    }

    /// <summary>
    /// Builds the hit line, which ends with the pronoun that HimHer returns for the guard.
    /// </summary>
    public static string StrikeSuccess(Character striker, Character guard)
	{
		string str = "";

		

		str += striker.characterName + " struck " + guard.characterName + " and wounded " + guard.HimHer();

		

		return str;
	}

	/// <summary>
	/// Builds a stalemate line that names both characters.
	/// </summary>
	public static string StrikeUnresolved(Character striker, Character guard)
	{
		string str = "Blows were exchanged, but neither " + striker.characterName + " nor " + guard.characterName + " could get the better of the other.";

		

		return str;
	}

	/// <summary>
	/// Builds a line in which the guard deflects the striker's blow.
	/// </summary>
	public static string StrikeFail(Character striker, Character guard)
	{
		string str = "";

		str += guard.characterName + " deflected " + striker.characterName + "'s strike.";

		

		return str;
	}

	/// <summary>
	/// Only duel has behaviour in Flee and CalcWinLose; squad and mass lead to no action or a
	/// result of 0.
	/// </summary>
	private enum CombatScale
	{
		duel,
		squad,
		mass
	}
}
