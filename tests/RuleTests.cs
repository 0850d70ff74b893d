/*
 * Checks the rules behind the jobs directly on the classes that hold them, without clicks in most
 * cases: wounds and death, requirements, karma and district counts, weapon building and cloning,
 * the d10, perk states, the calendar's carries, naming, skill and attribute growth, duel turns,
 * story outcome tags, and the constraints on culture tags and tenets. Most tests start from
 * Game.Ready, because several rules read the shared hero, plane, clock or story state.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>The rules that the jobs rest on, through the classes that hold them.</summary>
public class RuleTests
{
    [Fact]
    public void DamageWoundsAndDeath()
    {
        Game.Ready();
        Character dude = Character.RandomCharacter();
        // A fresh random character is unwounded, so GetWounds reports 1.
        Assert.Equal(1f, dude.GetWounds());
        // A rating of 1000 severs exactly one body part, at 0 HP. The wound level then falls
        // between 0.5 and 0.99, and the character is dead only if that part is vital.
        dude.TakeDamage(new DamageProfile { rating = 1000 });
        BodyPart severed = Assert.Single(dude.characterRace.parts, p => p.woundState == "severed");
        Assert.Equal(0, severed.hp[0]);
        Assert.InRange(dude.GetWounds(), 0.5f, 0.99f);
        Assert.Equal(severed.partFlags.Contains("vitalPart"), dude.CalcCharacterDead());

        var part = new BodyPart("arm", "arm") { hp = new short[] { 10, 10 } };
        // On a 10-HP arm, a cumulative rating of 4 leaves it fine, 5 cripples it, and 14 severs
        // it. Its HP is held at 0 and does not go below.
        part.TakeDamage(new DamageProfile { rating = 4 });
        Assert.Equal("fine", part.woundState);
        part.TakeDamage(new DamageProfile { rating = 1 });
        Assert.Equal("crippled", part.woundState);
        part.TakeDamage(new DamageProfile { rating = 9 });
        Assert.Equal("severed", part.woundState);
        Assert.Equal(0, part.hp[0]);

        Character healthy = Character.RandomCharacter();
        // Losing a non-vital part does not kill a character, but a vital part at 0 HP does.
        healthy.characterRace.parts.First(p => !p.partFlags.Contains("vitalPart")).hp[0] = 0;
        Assert.False(healthy.CalcCharacterDead());
        healthy.characterRace.parts.First(p => p.partFlags.Contains("vitalPart")).hp[0] = 0;
        Assert.True(healthy.CalcCharacterDead());
    }

    [Fact]
    public void RequirementsPassOnlyWhenEverySetConditionHolds()
    {
        Game.Ready();
        short rank = Game.hero.skillSet["Athletics"].skillRank;
        // Requirements with nothing set pass. Each failing case below sets one condition that the
        // hero lacks: a rank above his own, an unknown skill, a flag, an item name, or a room.
        Assert.True(new Requirements().MeetsReq(Game.hero));
        Assert.False(new Requirements((ushort)(rank + 1), "Athletics", null, null, null).MeetsReq(Game.hero));
        Assert.False(new Requirements(0, "No Such Skill", null, null, null).MeetsReq(Game.hero));
        Assert.False(new Requirements(0, null, "characterOwned", null, null).MeetsReq(Game.hero));
        Assert.False(new Requirements(0, null, null, "no such item", null).MeetsReq(Game.hero));
        Assert.False(new Requirements(0, null, null, null, "bedroom").MeetsReq(Game.hero));

        Game.hero.characterFlags.Add("characterOwned");
        // A structure with a bedroom chamber as cityLoc meets the room condition. The item
        // condition is met by the equipped weapon's name. Both the flag and cityLoc are removed
        // afterwards.
        Game.hero.cityLoc = new Structure { rooms = { new Chamber("bed", "bedroom") } };
        Assert.True(new Requirements((ushort)rank, "Athletics", "characterOwned", Game.hero.weaponSet.equippedWeapon.weaponName, "bedroom").MeetsReq(Game.hero));
        Game.hero.characterFlags.Remove("characterOwned");
        Game.hero.cityLoc = null;
    }

    [Fact]
    public void KarmaBanksAndDistrictsCountAndMatchByIdentity()
    {
        Game.Ready();
        var karma = new Karma { karmaBank = 2, currentKarma = 5 };
        // The first call moves the 5 current points into the bank, giving 2 + 5 = 7. The second
        // call adds nothing.
        karma.BankKarma();
        karma.BankKarma();
        Assert.Equal((7, 0), (karma.karmaBank, karma.currentKarma));

        Race race = Content.racesList["Human"];
        var culture = new Culture("Folk");
        var district = new District();
        Assert.False(district.PopCheck(new PopGroup { groupRace = race, groupCulture = culture }));
        district.demographics.Add(new PopGroup { groupRace = Content.racesList["Greblin"], groupCulture = culture, count = 3 });
        district.demographics.Add(new PopGroup { groupRace = race, groupCulture = culture, count = 4 });
        // CountPop sums the groups, 3 + 4 = 7. PopCheck matches a group's race by reference, so a
        // clone of the same race is not found.
        Assert.Equal(7, district.CountPop());
        Assert.True(district.PopCheck(new PopGroup { groupRace = race, groupCulture = culture }));
        Assert.False(district.PopCheck(new PopGroup { groupRace = race.Clone(), groupCulture = culture }));
    }

    [Fact]
    public void WeaponsAreForgedFromArchetypesAndClonesKeepTheirOwnPerks()
    {
        Game.Ready();
        var archetypeSkills = WeaponBuilder.weaponArchtypes.Values.Select(w => w.attachedSkillRef).ToList();
        Weapon sword = new Weapon().BuildWeaponType("sword");
        Assert.Equal("sword", sword.weaponName);
        // BuildWeaponType hands back a copy, not the archetype itself.
        Assert.NotSame(WeaponBuilder.weaponArchtypes["sword"], sword);
        // Even an unknown name yields a weapon whose skill is one of the archetypes' skills.
        Assert.Contains(new Weapon().BuildWeaponType("no such weapon").attachedSkillRef, archetypeSkills);
        Assert.Contains(new Weapon().ForgeWeapon("sword").attachedSkillRef, archetypeSkills);
        // Random weapons are forged from copies: the archetypes and the perk table keep their values.
        for (int i = 0; i < 100; i++) { Assert.Contains(WeaponBuilder.BuildRandom().attachedSkillRef, archetypeSkills); }
        // After the hundred random weapons, each archetype's rating plus armour penetration is
        // still 0 and every perk in the table is still at rank 1.
        Assert.All(WeaponBuilder.weaponArchtypes.Values, w => Assert.Equal(0, w.damageType.rating + w.damageType.armorPen));
        Assert.All(Content.skillPerks.Values, p => Assert.Equal(1, p.perkRank));
        Assert.Null(((Item)Content.itemsList["fist"].Clone()).attachedSkill);

        Weapon traditional = Game.plane.cultureGroupsList[0].traditionalWeapons.Values.First();
        Weapon clone = traditional.Clone();
        Assert.Equal(traditional.weaponDesc, clone.weaponDesc);
        Assert.Equal(traditional.additionalPerks, clone.additionalPerks);
        // A clone's perk dictionary holds equal entries, but it is a separate instance from the
        // original's.
        Assert.NotSame(traditional.additionalPerks, clone.additionalPerks);
    }

    [Fact]
    public void RollTenRollsEveryFaceFromOneToTen()
    {
        // 500 rolls must produce exactly the faces 1 to 10, with none outside that range and none
        // missing.
        Assert.Equal(Enumerable.Range(1, 10), Enumerable.Range(0, 500).Select(i => (int)Common.RollTen()).Distinct().Order());
    }

    [Fact]
    public void PerksUnlockPurchaseAndToggle()
    {
        var perk = new HealthRegenerationPerk();
        perk.OnPerkPurchased();
        // Purchasing a perk makes it purchased and active without unlocking it. Unlocking it later
        // leaves it active.
        Assert.Equal((false, true, true), (perk.isUnlocked, perk.isPurchased, perk.isActive));
        perk.OnPerkDeactivated();
        Assert.False(perk.isActive);
        perk.OnPerkActivated();
        perk.OnPerkUnlocked();
        Assert.Equal((true, true), (perk.isUnlocked, perk.isActive));
    }

    [Fact]
    public void TimeCascadesCarriesAndNamesMonths()
    {
        Game.Ready();
        TimeStamp now = Time.GetTime();
        // 8 bells is 8 × 4 chimes × 10 moments = 320 moments.
        Time.AdvanceTime(new TimeProfile(8, "bells"));
        Assert.Equal(320, Game.Moments(Time.GetTime()) - Game.Moments(now));
        // An amount given in "weeks" moves the clock by only 5 moments, so the total becomes 325.
        Time.AdvanceTime(5, "weeks");
        Assert.Equal(325, Game.Moments(Time.GetTime()) - Game.Moments(now));

        // Moment 10, chime 4, bell 24, day 30, month 12 is the last moment of year 1. One more
        // moment carries every field back to 1 and the year on to 2.
        Time.SetTime(new TimeStamp { moment = 10, chime = 4, bell = 24, day = 30, month = 12, year = 1 });
        Assert.Equal("December", Time.GetNamedMonth());
        Time.AdvanceTime(1, "moments");
        Assert.Equal(new TimeStamp { moment = 1, chime = 1, bell = 1, day = 1, month = 1, year = 2 }, Time.GetTime());
        Assert.Equal("January", Time.GetNamedMonth());
        // The clock is put back to where it was before the test.
        Time.SetTime(now);
    }

    [Fact]
    public void LanguagesNameTheirCultureAndPeople()
    {
        Game.Ready();
        var builder = new LanguageBuilder();
        Language language = builder.GreatBuild();
        Assert.Equal(builder.cultureName.Capitalize(), builder.cultureName);
        Assert.Equal(builder.cultureName + language.modifier, language.languageName);
        // A built language has 30 roots and 10 signature syllables, and its name is the culture
        // name followed by its modifier.
        Assert.Equal((30, 10), (language.roots.Count, language.signatureSyllables.Count));
        string name = language.GeneratePersonalName();
        Assert.Equal(name.Capitalize(), name);
        // A generated personal name is capitalised and made of letters only.
        Assert.All(name.ToLower(), letter => Assert.True(char.IsLetter(letter)));
    }

    [Fact]
    public void SkillsAndAttributesRankUpWithinTheirCaps()
    {
        Game.Ready();
        var endurance = new Attribute("Endurance", 1, 0);
        var skill = new Skill("Athletics", endurance, "environmental");
        // Nine activations leave the skill at rank 0, and the tenth ranks it up. XP then resets to
        // 0 and the threshold goes from 10 to 20.
        for (int i = 0; i < 9; i++) { skill.ActivateSkill(); }
        Assert.Equal(0, skill.skillRank);
        skill.ActivateSkill();
        Assert.Equal((1, 0, 10f), (skill.skillRank, skill.skillXP, skill.skillXPThreshold));
        for (int i = 0; i < 10; i++) { skill.ActivateSkill(); }
        Assert.Equal((2, 0, 20f), (skill.skillRank, skill.skillXP, skill.skillXPThreshold));
        for (int i = 0; i < 30; i++) { endurance.GrowAttribute(); }
        // Thirty growths leave this Endurance at rank 1, and no story is raised by these skills or
        // attributes.
        Assert.Equal(1, endurance.attributeRank);
        Assert.Null(Storyteller.activeStory);

        // A race's XP bonus starts the next rank; a skill with no base attribute still ranks up.
        var strength = new Attribute("Strength", 30, 5);
        for (int i = 0; i < 10; i++) { strength.GrowAttribute(); }
        Assert.Equal(1, strength.attributeRank);
        // Ten growths reach rank 1 and leave the next rank half done.
        Assert.Equal(0.5f, strength.ReportProgress());
        var unbound = new Skill("Athletics", null, "environmental");
        for (int i = 0; i < 10; i++) { unbound.ActivateSkill(); }
        Assert.Equal(1, unbound.skillRank);

        Skill heroSkill = Game.hero.MatchSkill("Tactics");
        // In combat focus, a rank-up of the hero's Tactics raises no story. After ResetFocus, the
        // same rank-up opens Skills Improve.
        Root.playerFocus = Root.PlayerActivity.combat;
        heroSkill.skillXP = (short)(heroSkill.skillXPThreshold - 1);
        heroSkill.ActivateSkill();
        Assert.Null(Storyteller.activeStory);
        Common.ResetFocus();
        heroSkill.skillXP = (short)(heroSkill.skillXPThreshold - 1);
        heroSkill.ActivateSkill();
        Assert.Equal("Skills Improve", Storyteller.activeStory.storyName);
    }

    [Fact]
    public void DuelTurnsFollowTheActionTaken()
    {
        Character opponent = Game.StartDuel();
        // With both fighters at 0 HP, the hero's Strike still ends in a win. The hero's HP is then
        // restored to its maximum.
        opponent.debugHP[0] = 0;
        Game.hero.debugHP[0] = 0;
        Game.Do("click Strike");
        Assert.Equal("Win Combat", Game.Text("Caption"));
        Game.NoException();
        Game.hero.debugHP[0] = Game.hero.debugHP[1];

        opponent = Game.StartDuel();
        opponent.debugHP[0] = 1000;
        Game.Do("click Strike");
        short tactics = Game.hero.skillSet["Tactics"].skillRank;
        Game.hero.skillSet["Tactics"].skillRank = 100;
        // After Dodge, the hero is still on defence, with the same two options. Weapon Guard then
        // hands the turn back, offering Strike and Flee.
        Game.Do("click Dodge");
        Assert.Equal(new[] { "Weapon Guard", "Dodge" }, Game.Options());
        Game.Do("click Weapon Guard");
        Assert.Equal(new[] { "Strike", "Flee" }, Game.Options());
        Game.hero.skillSet["Tactics"].skillRank = tactics;

        // An opponent with Tactics at 100 stops the flight, and the hero is put back on defence.
        opponent.skillSet["Tactics"].skillRank = 100;
        Game.Do("click Flee");
        Assert.StartsWith("Couldn't get away!", Game.Text("Story"));
        Assert.Equal(new[] { "Weapon Guard", "Dodge" }, Game.Options());
        Game.NoException();
    }

    [Fact]
    public void StoryOutcomesApplyTheirTags()
    {
        Game.Ready();
        // A local helper builds an option whose outcome carries the given tags and the endsStory
        // flag.
        StoryOption Option(bool ends, params string[] tags) => new StoryOption { outcome = new StoryOutcome { endsStory = ends, strings = tags.ToList() } };
        Storyteller.SetStory(DuelWinAssets.BuildWinStory());
        // An option that does not end the story leaves the story active.
        Storyteller.CalcOutcomes(Option(false));
        Assert.NotNull(Storyteller.activeStory);

        Game.hero.debugHP[0] = 1;
        long before = Game.Moments(Time.GetTime());
        // healMax fills the hero's HP and advanceTimeMorning moves the clock 320 moments. Ending
        // the story leaves no active story, since fireStoryFlare with no story tag sets nothing.
        Storyteller.CalcOutcomes(Option(true, "healMax", "advanceTimeMorning", "fireStoryFlare"));
        Assert.Equal(Game.hero.debugHP[1], Game.hero.debugHP[0]);
        Assert.Equal(320, Game.Moments(Time.GetTime()) - before);
        Assert.Null(Storyteller.activeStory);

        Storyteller.SetStory(DuelWinAssets.BuildWinStory());
        // With tavernStory among the tags, the flare makes Rest the active story, even though this
        // option ends the current one.
        Storyteller.CalcOutcomes(Option(true, "fireStoryFlare", "tavernStory"));
        Assert.Equal("Rest", Storyteller.activeStory.storyName);
    }

    [Fact]
    public void CultureTagsAndDeityTenetsKeepTheirRequirementsAndConflicts()
    {
        Game.Ready();
        for (int n = 0; n < 100; n++)
        {
            Culture culture = CultureBuilder.BuildCulture(Game.plane.cultureGroupsList[0].homeland, Game.plane);
            // A cloned culture keeps equal tags. Each built culture has exactly 3 tags, and none
            // of them names another present tag as its conflict.
            Assert.Equal(culture.cultureTags, culture.Clone().cultureTags);
            List<CultureTag> tags = culture.debugTagList;
            Assert.Equal(3, tags.Count);
            Assert.DoesNotContain(tags, t => tags.Any(u => u.name.Lowercase() == t.conflictingTag));
            for (int j = 0; j < tags.Count; j++)
            {
                int unlockedAt = tags.FindIndex(t => t.name.Lowercase() == tags[j].requiredTag);
                // A required tag is either "none" or a tag that was added earlier in the list.
                Assert.True(tags[j].requiredTag == "none" || (unlockedAt >= 0 && unlockedAt < j));
                // This fails if an earlier tag conflicts with the tag that tags[j] requires, and
                // the last copy of that required tag before j sits ahead of the conflicting tag.
                Assert.DoesNotContain(tags.Take(j), t => tags[j].requiredTag != "none" && t.conflictingTag == tags[j].requiredTag && tags.FindLastIndex(j - 1, u => u.name.Lowercase() == t.conflictingTag) < tags.IndexOf(t));
            }
        }
        // Twenty built pantheons: every deity has 3 tenets, and no tenet conflicts with another of
        // the same deity.
        foreach (Deity deity in Enumerable.Range(0, 20).SelectMany(i => PantheonBuilder.BuildPantheon().deities.Values))
        {
            Assert.Equal(3, deity.tenants.Count);
            Assert.DoesNotContain(deity.tenants.Values, t => deity.tenants.Keys.Any(k => k.Lowercase() == t.conflictingTenant));
        }

        // A new key with a new value is added silently; a repeated value or key is warned of.
        Game.log.GetStringBuilder().Clear();
        var names = new Dictionary<string, string>();
        Assert.True(Common.AddToDictionary(names, "a", "x"));
        // The log was cleared just above, so any warning found here comes from these calls.
        Assert.DoesNotContain("already contains", Game.log.ToString());
        Assert.False(Common.AddToDictionary(names, "b", "x"));
        Assert.Contains("already contains Value", Game.log.ToString());
        Assert.False(Common.AddToDictionary(names, "a", "y"));
        Assert.Contains("already contains Key", Game.log.ToString());
    }
}
