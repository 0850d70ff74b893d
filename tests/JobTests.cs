/*
 * Plays the shared game from Game the way a player would, with one test per job the example
 * offers: world building and reloading, the main menu, walking and the board's edges, cities,
 * bandits and duels, stories, the HUD, the info boxes, the character creator, the camera, the
 * clock and the debugger. Each test begins from Game.Ready, either directly or through
 * Game.StartDuel, so it starts on the plain world map with an empty log. It then drives Game.Do
 * with keys, clicks, scrolls and frame counts. It reads the result back through Game.Text,
 * Game.Options, Game.Buttons or the game's statics, and ends by checking that no exception was
 * logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test a job, played through the example's scene with typed keys and clicks.</summary>
public class JobTests
{
    [Fact]
    public void StartBuildsTheWorldTheBoardAndTheHero()
    {
        Game.Ready();
        // Kept so that, after the forced restart below, the test can tell that a fresh WorldData
        // replaced it.
        WorldData world = Root.staticRoot.currentWorld;
        Assert.Single(Game.plane.deadCultures);
        Assert.InRange(Game.plane.cultures.Count, 3, 5);
        Assert.All(Game.plane.cultureGroupsList, c => { Assert.NotEmpty(c.cultureTags); Assert.NotEmpty(c.traditionalWeapons); Assert.NotNull(c.reveredAnimal); Assert.NotNull(c.cursedPlant); });
        Assert.True(Game.plane.worldTiles.Values.Select(t => t.landscape.archetype).Distinct().Count() > 1);
        Assert.All(Game.plane.beliefSets[0].deities.Values, d => Assert.Equal(3, d.tenants.Count));
        // Every faction holds exactly one settlement, which the next checks rely on: one tile
        // display for each world tile, and one city token for each faction.
        Assert.All(world.factions, f => Assert.Single(f.factionStuff.settlements));
        Assert.Equal(Game.plane.worldTiles.Count, Object.FindObjectsOfType<TileDisplayControl>().Length);
        Assert.Equal(world.factions.Count, Object.FindObjectsOfType<MonoControl>().Count(m => m.usesCity));
        // The hero's token on the board must carry the very Character held in Root.heroStatic, not
        // a copy.
        Assert.Same(Game.hero, Game.scene.board.heroToken.GetComponent<MonoControl>().taggedCharacter);
        Assert.Equal(Game.hero.characterName, Game.Text("Hero"));
        // Each race keeps its own stat caps, and creatures keep the tags they were built with.
        Assert.NotEqual(Content.racesList["Human"].statCap, Content.racesList["Greblin"].statCap);
        Assert.Contains(Game.plane.debugBiomesList.SelectMany(b => b.critters.Values), c => c.assignedRace.tags.Count > 0);

        // With both save files present, the start loads them instead.
        Game.Do("click Menu", "click Save", "click Return");
        // Root.Start is non-public, so reflection runs it again on the scene's game object. Save
        // has just written both world.wind and character.leaf, so this restart takes the loading
        // path. It yields a new WorldData whose first plane keeps the saved world name.
        typeof(Root).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Game.scene.game, null);
        Game.session.Frames(3);
        Assert.NotSame(world, Root.staticRoot.currentWorld);
        Assert.Equal(world.planes[0].worldName, Game.plane.worldName);
        Game.NoException();
    }

    [Fact]
    public void MainMenuSavesLoadsStartsAnewAndQuits()
    {
        Game.Ready();
        // With world.wind deleted, only one of the two save files is present. Load is then
        // expected to leave the running plane, hero, hero token and every tile display untouched.
        File.Delete(Path.Combine(Game.saves, "world.wind"));
        World before = Game.plane;
        Character heroBefore = Game.hero;
        Game.Do("click Menu", "click Load");
        Assert.Same(before, Game.plane);
        Assert.Same(heroBefore, Game.hero);
        Assert.True(Game.scene.board.heroToken);
        Assert.Equal(Game.plane.worldTiles.Count, Object.FindObjectsOfType<TileDisplayControl>().Length);
        Game.Do("click Menu");
        // The exact order of the main menu's buttons is part of what is checked here.
        Assert.Equal(new[] { "New", "Save", "Load", "Character Creator", "Exit", "Return" }, Game.Buttons());
        Game.Do("click Save");
        Assert.Contains("Game Saved", Game.Buttons());
        Assert.True(File.Exists(Path.Combine(Game.saves, "world.wind")) && File.Exists(Path.Combine(Game.saves, "character.leaf")));

        string name = Game.hero.characterName;
        Address at = Game.hero.worldLoc;
        TimeStamp saved = Time.GetTime();
        // The X step and the Advance click both move the clock. With autoSaveRate negative while
        // they run, the Load below is checked against the name, place and time saved just above.
        // The rate is set back to 3 straight after.
        BasicRules.autoSaveRate = -1;
        Game.Do("click Return", "key X", "click Advance", "click Menu", "click Load");
        BasicRules.autoSaveRate = 3;
        Assert.Equal(name, Game.hero.characterName);
        Assert.Equal(at, Game.hero.worldLoc);
        Assert.Equal(saved, Time.GetTime());
        Assert.Equal(GUI.MetaGameMenu.mainGame, GUI.metaMenu);
        // After a load, the camera is expected to line up with the hero's token on x.
        Assert.Equal(Game.scene.board.heroToken.transform.position.x, Game.scene.camera.transform.position.x);

        World old = Game.plane;
        // New is expected to replace the plane and roll a new hero, whose name differs from the
        // loaded one.
        Game.Do("click Menu", "click New");
        Assert.NotSame(old, Game.plane);
        Assert.NotEqual(name, Game.hero.characterName);
        Assert.Contains("Menu", Game.Buttons());

        Game.Do("click Menu");
        Character hero = Root.heroStatic;
        // With no hero, the open menu must offer neither Save nor Return. The hero is put back
        // before Return is clicked, so that the menu can close again.
        Root.heroStatic = null;
        Game.session.Frames(1);
        Assert.DoesNotContain("Save", Game.Buttons());
        Assert.DoesNotContain("Return", Game.Buttons());
        Root.heroStatic = hero;
        Game.Do("frames 1", "click Return");
        Assert.Contains("Menu", Game.Buttons());

        Game.Do("click Menu", "click Exit");
        // Exit is checked only through Application.isQuitting becoming true.
        Assert.True(Application.isQuitting);
        Game.NoException();
    }

    [Fact]
    public void KeysWalkTheHeroAndTrainAthletics()
    {
        Game.Ready();
        Game.PlaceHero(Game.Tile(0, 0));
        Skill athletics = Game.hero.MatchSkill("Athletics");
        athletics.skillXP = 0;
        long before = Game.Moments(Time.GetTime());
        // One step east from the (0, 0) corner moves x by 0.32 and gives one Athletics XP. It
        // costs 320 moments, which is 8 bells, since by Game.Moments one bell is 4 chimes × 10
        // moments = 40 moments.
        Game.Do("key D");
        Assert.Equal(0.32f, Game.hero.worldLoc.x, 3);
        Assert.Equal(Game.Tile(0.32f, 0).landscape.biomeName, Game.Text("Location"));
        Assert.Equal(1, athletics.skillXP);
        Assert.Equal(320, Game.Moments(Time.GetTime()) - before);

        // The tile at (19.84, 19.84) is 62 steps of 0.32 from the corner on each axis, so all
        // eight neighbours are on the board.
        WorldTile centre = Game.Tile(19.84f, 19.84f);
        athletics.skillXP = 0;
        // The nine keys form a 3 by 3 pad: Q W E, A S D, Z X C. Each one moves by its dx, dy times
        // BasicRules.stepSize, and X stays in place.
        foreach (var (key, dx, dy) in new[] { ("Q", -1, 1), ("W", 0, 1), ("E", 1, 1), ("D", 1, 0), ("C", 1, -1), ("S", 0, -1), ("Z", -1, -1), ("A", -1, 0), ("X", 0, 0) })
        {
            Game.PlaceHero(centre);
            Game.Do("key " + key);
            Assert.Equal(centre.address.x + dx * BasicRules.stepSize, Game.hero.worldLoc.x, 3);
            Assert.Equal(centre.address.y + dy * BasicRules.stepSize, Game.hero.worldLoc.y, 3);
        }

        // With bandits on every step, walking west and south across the board, the hero stands on a
        // tile's key.
        Game.PlaceHero(Game.plane.worldTiles.Values.MaxBy(t => t.address.x + t.address.y));
        Root.debugFightChance = 11;
        // 93 steps west and then 93 south from the far corner, clicking Run each time to leave any
        // bandit story. Athletics XP is zeroed before each step so that no Skills Improve story
        // opens during the walk.
        foreach (string key in Enumerable.Repeat("A", 93).Concat(Enumerable.Repeat("S", 93)))
        {
            athletics.skillXP = 0;
            Game.Do("key " + key, "click Run");
            // worldLoc must be found as an exact key of worldTiles after each of the 186 steps, so
            // the position may not drift off the tile addresses.
            Assert.True(Game.plane.worldTiles.ContainsKey(Game.hero.worldLoc));
        }
        // Ending with x + y at 0 means the walk, held back at the edges, reached the (0, 0)
        // corner.
        Assert.Equal(0, Game.hero.worldLoc.x + Game.hero.worldLoc.y, 3);
        Game.NoException();
    }

    [Fact]
    public void SteppingOffTheBoardLeavesTheHeroInPlace()
    {
        Game.Ready();
        Game.PlaceHero(Game.Tile(0, 0));
        // From the (0, 0) corner every one of these keys has a west or south part. That includes Q
        // and C, which would also move along the board, yet each must leave the hero where he
        // stands. The colliders must stay enabled after every refused step.
        foreach (string key in new[] { "A", "S", "Z", "Q", "C" })
        {
            Game.Do("key " + key);
            Assert.Equal(0, Game.hero.worldLoc.x, 3);
            Assert.Equal(0, Game.hero.worldLoc.y, 3);
            Assert.All(Object.FindObjectsOfType<CircleCollider2D>(), c => Assert.True(c.enabled));
        }
        // D then W checks that the hero still walks normally after the refused steps: he ends one
        // step north.
        Game.Do("key D", "key W");
        Assert.Equal(0.32f, Game.hero.worldLoc.y, 3);
        Game.NoException();
    }

    [Fact]
    public void SteppingOntoACityOpensItsStoryAndTheTavernRests()
    {
        Game.Ready();
        Settlement city = Root.staticRoot.currentWorld.factions[0].factionStuff.settlements[0];
        // One step west of the city, so the D key below steps onto its address.
        Game.PlaceHero(Game.Tile(city.address.x - BasicRules.stepSize, city.address.y));
        Game.Do("key D");
        Assert.Equal(city.ownerName, Game.Text("Caption"));
        Assert.Equal(new[] { "Enter " + city.ownerName, "Visit Tavern" }, Game.Options());
        // While the city's story is open, the hero's token is gone from the board.
        Assert.False(Game.scene.board.heroToken);

        // Lowering both the hero's HP and the first body part's HP lets the test see that resting
        // restores both to their maximum.
        Game.hero.debugHP[0] = 1;
        Game.hero.characterRace.parts[0].hp[0] = 0;
        long before = Game.Moments(Time.GetTime());
        Game.Do("click Visit Tavern");
        Assert.Equal("Rest", Game.Text("Caption"));
        Game.Do("click OK");
        Assert.Equal(Game.hero.debugHP[1], Game.hero.debugHP[0]);
        Assert.Equal(Game.hero.characterRace.parts[0].hp[1], Game.hero.characterRace.parts[0].hp[0]);
        // A rest at the tavern costs 320 moments, the same 8 bells as a step.
        Assert.Equal(320, Game.Moments(Time.GetTime()) - before);

        Game.Do("key W");
        Vector3 token = Game.scene.board.heroToken.transform.position;
        // Stepping north out of the story moves the token from the city's own address: x stays the
        // city's x, and y grows by one step.
        Assert.Equal(city.address.x, token.x, 3);
        Assert.Equal(city.address.y + BasicRules.stepSize, token.y, 3);
        Game.NoException();
    }

    [Fact]
    public void AStepMayRaiseBanditsAndFightTakesTheNamedChief()
    {
        Game.Ready();
        // A tile on the bottom row that has plants, since bandits step out only from around a
        // plant.
        WorldTile start = Game.plane.worldTiles.Values.First(t => t.landscape.plants.Count > 0 && t.address.x < 20 && t.address.y < 1);
        Game.PlaceHero(start);
        Root.debugFightChance = 11;
        Game.Do("key D");
        Root.debugFightChance = 0;
        Character chief = BanditEncounterAssets.banditChief;
        Assert.Equal("Bandits", Game.Text("Caption"));
        Assert.Contains(chief.characterName, Game.Text("Story"));
        // The bandit story names one of the plants on the tile the hero stood on.
        Assert.Contains(start.landscape.plants.Values, p => Game.Text("Story").Contains(p.assignedPlant.plantName));
        Assert.Equal(new[] { "Fight", "Run" }, Game.Options());
        Game.Do("click Run");

        // Bandits step out only from around a plant.
        var plants = start.landscape.plants;
        // The plants are emptied only for the X step and then restored before the check. So the
        // missing Caption proves that no bandit story opened even with fights forced on.
        start.landscape.plants = new();
        Game.PlaceHero(start);
        Root.debugFightChance = 11;
        Game.Do("key X");
        Root.debugFightChance = 0;
        start.landscape.plants = plants;
        Assert.Null(Game.Text("Caption"));

        Common.FireStoryFlare(BanditEncounterAssets.BuildBanditEncounter(start));
        Game.Do("frames 3", "click Fight");
        // Fight takes the chief held statically in BanditEncounterAssets as the duel opponent.
        Assert.Same(BanditEncounterAssets.banditChief, Encounter.currentFight.duelOpponent);
        Assert.Contains(BanditEncounterAssets.banditChief.characterName, Game.Text("Story"));
        Game.NoException();
    }

    [Fact]
    public void ADuelEndsInAWinALossOrAFlight()
    {
        Character opponent = Game.StartDuel();
        Assert.Equal("Combat", Game.Text("Caption"));
        Assert.Equal(new[] { "Strike", "Flee" }, Game.Options());
        Skill weaponSkill = Game.hero.MatchSkill(Game.hero.weaponSet.equippedWeapon.attachedSkillRef);
        // Rank is weighed as 100 XP so that the sum still changes if the strike raises the rank
        // and resets XP. For example, rank 2 with 95 XP gives 295, and rank 3 with 0 XP gives 300.
        int xp = weaponSkill.skillXP + weaponSkill.skillRank * 100;
        // At 0 HP, the opponent falls to a single Strike.
        opponent.debugHP[0] = 0;
        Game.Do("click Strike");
        Assert.Equal("Win Combat", Game.Text("Caption"));
        Assert.NotEqual(xp, weaponSkill.skillXP + weaponSkill.skillRank * 100);
        Game.NoException();

        opponent = Game.StartDuel();
        // 1000 HP keeps the opponent standing, so the duel turns to the hero's defence options.
        opponent.debugHP[0] = 1000;
        Game.Do("click Strike");
        Assert.Equal(new[] { "Weapon Guard", "Dodge" }, Game.Options());
        // With the opponent's Tactics at 100 and the hero at 1 HP, the guard fails and the duel is
        // lost. The hero's HP is then still expected to read 1.
        opponent.skillSet["Tactics"].skillRank = 100;
        Game.hero.debugHP[0] = 1;
        Game.Do("click Weapon Guard");
        Assert.Equal("Combat Lost", Game.Text("Caption"));
        Assert.Equal(1, Game.hero.debugHP[0]);
        Game.NoException();

        Game.StartDuel();
        short tactics = Game.hero.skillSet["Tactics"].skillRank;
        // The hero's Tactics rank is raised only for the Flee click and restored before the
        // checks. A successful flight clears Encounter.currentFight.
        Game.hero.skillSet["Tactics"].skillRank = 100;
        Game.Do("click Flee");
        Game.hero.skillSet["Tactics"].skillRank = tactics;
        Assert.Equal("Flee", Game.Text("Caption"));
        Assert.Null(Encounter.currentFight);
        Game.NoException();

        // An encounter built from a faction list is the current fight, against an opponent of its own.
        Game.Ready();
        // Building an Encounter from a faction list is enough to make it the current fight. Its
        // story line names the hero's equipped weapon and its own opponent.
        var fight = new Encounter(new List<CombatFaction> { new CombatFaction() });
        Game.Do("frames 3");
        Assert.Same(fight, Encounter.currentFight);
        Assert.Equal("You ready your " + Game.hero.weaponSet.equippedWeapon.weaponName + " and square off against " + fight.duelOpponent.characterName, Game.Text("Story"));
        Game.NoException();
    }

    [Fact]
    public void TheStoryScreenShowsOneStoryAtATime()
    {
        Game.Ready();
        // Two flares are fired before any frame runs. Only the first story shows, and the second
        // waits until the first is dismissed with OK.
        Common.FireStoryFlare(DuelWinAssets.BuildWinStory());
        Common.FireStoryFlare(DuelFleeAssets.BuildFleeStory());
        Game.Do("frames 3");
        Assert.Equal("Win Combat", Game.Text("Caption"));
        Assert.StartsWith("With a sigh of relief", Game.Text("Story"));
        Assert.Equal("Victory!", Game.Text("Summary"));
        Assert.Equal(new[] { "OK" }, Game.Options());
        Game.Do("click OK");
        Assert.Equal("Flee", Game.Text("Caption"));
        Game.Do("click OK");
        Assert.Null(Storyteller.activeStory);
        // Once both stories are dismissed, no story is active and the Menu button is back.
        Assert.Contains("Menu", Game.Buttons());
        Game.NoException();
    }

    [Fact]
    public void ASkillRankUpRaisesItsStory()
    {
        Game.Ready();
        Game.PlaceHero(Game.Tile(0, 0));
        Skill athletics = Game.hero.MatchSkill("Athletics");
        // XP one short of the threshold, so the single XP from the step ranks Athletics up and
        // raises its story.
        athletics.skillXP = (short)(athletics.skillXPThreshold - 1);
        Game.Do("key D");
        Assert.Equal("Skills Improve", Game.Text("Caption"));
        Assert.Equal("Your Athletics rank has improved to " + athletics.skillRank + ".", Game.Text("Summary"));
        Game.NoException();
    }

    [Fact]
    public void TheHudShowsNameWoundsAndLocation()
    {
        Game.Ready();
        // At half HP, the Health text shows 0.5 formatted with "P" as a percentage, and it turns
        // red. At full HP it turns green.
        Game.hero.debugHP[0] = (short)(Game.hero.debugHP[1] / 2.0);
        Game.session.Frames(1);
        Assert.Equal("Wounds " + ((float)Game.hero.debugHP[0] / Game.hero.debugHP[1]).ToString("P"), Game.Text("Health"));
        Assert.Equal(Color.red, Object.FindObjectsOfType<TMPro.TextMeshProUGUI>().First(t => t.name == "Health").color);
        Game.hero.debugHP[0] = Game.hero.debugHP[1];
        Game.session.Frames(1);
        Assert.Equal(Color.green, Object.FindObjectsOfType<TMPro.TextMeshProUGUI>().First(t => t.name == "Health").color);
        Assert.Equal(Game.hero.characterName, Game.Text("Hero"));
        Game.NoException();
    }

    [Fact]
    public void GameBoxesShowOneAtATime()
    {
        Game.Ready();
        // Character toggles its box: the second click closes it, so its text objects are gone.
        Game.Do("click Character");
        Assert.Equal("Name: " + Game.hero.characterName, Game.Text("Character Name"));
        Assert.Equal("Patron Deity: " + Game.hero.patronDeityRef, Game.Text("Character Deity"));
        Assert.Equal("Endurance " + Game.hero.attributeSet["Endurance"].attributeRank, Game.Text("Attribute 9"));
        Game.Do("click Character");
        Assert.Null(Game.Text("Character Name"));

        // The weapon with the most perks among those that have a description. It is equipped as a
        // clone, so the culture's own weapon is left unchanged.
        Weapon weapon = Game.plane.cultureGroupsList.SelectMany(c => c.traditionalWeapons.Values).OrderBy(w => -w.additionalPerks.Count).First(w => w.weaponDesc != null);
        Game.hero.weaponSet.equippedWeapon = weapon.Clone();
        Game.Do("click Inventory");
        Assert.Equal(weapon.weaponName, Game.Text("Weapon"));
        Assert.StartsWith(weapon.weaponDesc, Game.Text("Weapon Description"));
        // The description is laid out as the weapon's text, then one perk name per line, and it
        // ends with the damage rating and the armour penetration.
        Assert.All(weapon.additionalPerks.Keys, perk => Assert.Contains(perk + "\n", Game.Text("Weapon Description")));
        Assert.EndsWith(weapon.damageType.rating + " Damage \n" + weapon.damageType.armorPen + " Armor Penetration", Game.Text("Weapon Description"));
        // Opening Inventory must not leave the Character box open.
        Assert.Null(Game.Text("Character Name"));
        Game.Do("click Close");
        Assert.Null(Game.Text("Weapon"));

        Game.Do("click Deity");
        Deity patron = Game.plane.beliefSets[0].deities[Game.hero.patronDeityRef];
        Assert.Equal(Game.hero.patronDeityRef, Game.Text("Patron Deity"));
        Assert.Equal(string.Concat(patron.tenants.Keys.Select(t => t + "\n")), Game.Text("Tenets"));
        // Opening Culture closes the Deity box, and clicking Culture again removes its panel.
        Game.Do("click Culture");
        Assert.Null(Game.Text("Tenets"));
        Assert.Single(Object.FindObjectsOfType<CulturePanel>());
        Game.Do("click Culture");
        Assert.Empty(Object.FindObjectsOfType<CulturePanel>());
        Game.NoException();
    }

    [Fact]
    public void TheCharacterCreatorCyclesRacesAndConfirmsARandomHero()
    {
        Game.Ready();
        Game.Do("click Menu", "click Character Creator");
        CharacterCreator creator = Object.FindObjectsOfType<CharacterCreator>().Single();
        // Starting from race 0, Next shows race 1. Previous twice then wraps past the start to the
        // last race in the list.
        creator.raceIndex = 0;
        Game.Do("click Next Race");
        Assert.Equal(creator.raceList[1].raceName, Game.Text("Race"));
        Game.Do("click Previous Race", "click Previous Race");
        Assert.Equal(creator.raceList[^1].raceName, Game.Text("Race"));
        Game.Do("click Back");
        Assert.Contains("New", Game.Buttons());

        Character old = Game.hero;
        // Confirm makes a new hero, who becomes both Root.heroStatic and
        // currentCharacter.playerCharacter. Exactly one CharacterControl token remains for him,
        // even after a step.
        Game.Do("click Character Creator", "click Confirm");
        Assert.NotSame(old, Game.hero);
        Assert.Same(Game.hero, Root.staticRoot.currentCharacter.playerCharacter);
        Assert.NotNull(Game.hero.weaponSet.equippedWeapon.weaponName);
        Assert.Contains(Game.hero.patronDeityRef, Game.plane.beliefSets[0].deities.Keys);
        CharacterControl token = Assert.Single(Object.FindObjectsOfType<CharacterControl>());
        Assert.Same(Game.hero, token.GetComponent<MonoControl>().taggedCharacter);
        Assert.Same(token.gameObject, CharacterControl.playerGO);
        Game.Do("key D");
        Assert.Equal(0.32f, Game.hero.worldLoc.x, 3);
        Assert.Single(Object.FindObjectsOfType<CharacterControl>());
        Game.NoException();
    }

    [Fact]
    public void TheCameraFollowsPansAndZooms()
    {
        Game.Ready();
        Game.PlaceHero(Game.Tile(0, 0));
        // V centres the camera on (0, 0) at z -3 and sets its orthographic size to 2.
        Game.Do("key V");
        Assert.Equal(new Vector3(0, 0, -3), Game.scene.camera.transform.position);
        Assert.Equal(2, Camera.main.orthographicSize);
        // After two steps east the camera still sits at x 0. The third step brings it to the
        // hero's x.
        Game.Do("key D", "key D");
        Assert.Equal(0, Game.scene.camera.transform.position.x);
        Game.Do("key D");
        Assert.Equal(Game.hero.worldLoc.x, Game.scene.camera.transform.position.x);

        // Pixel (800, 600) is the top-right corner of the 800 by 600 screen. At size 2,
        // ScreenToWorldPoint gives x + 2 × 800 / 600 ≈ 2.667 and y + 2, and the camera moves
        // there.
        Game.Do("rightclick 800 600");
        Assert.Equal(Game.hero.worldLoc.x + 2 * 800f / 600, Game.scene.camera.transform.position.x, 3);
        Assert.Equal(2, Game.scene.camera.transform.position.y, 3);

        // Twelve scrolls each way pin the orthographic size at 10 zoomed out and at 1 zoomed in.
        for (int i = 0; i < 12; i++) { Game.Do("scroll -1"); }
        Assert.Equal(10, Camera.main.orthographicSize);
        for (int i = 0; i < 12; i++) { Game.Do("scroll 1"); }
        Assert.Equal(1, Camera.main.orthographicSize);
        Game.NoException();
    }

    [Fact]
    public void TheClockAdvancesShowsAndAutosaves()
    {
        Game.Ready();
        long before = Game.Moments(Time.GetTime());
        Game.Do("click Advance");
        // Advance moves the clock by 9 moments.
        Assert.Equal(9, Game.Moments(Time.GetTime()) - before);
        // The clock text runs month name, moment, chime, bell, day, year, joined by colons.
        Assert.Equal(string.Join(":", Time.GetNamedMonth(), Time.GetMoment(), Time.GetChime(), Time.GetBell(), Time.GetDay(), Time.GetYear()), Game.Text("Clock"));

        File.Delete(Path.Combine(Game.saves, "world.wind"));
        File.Delete(Path.Combine(Game.saves, "character.leaf"));
        Game.PlaceHero(Game.Tile(0, 0));
        // Both save files were deleted above, so their return after nine waits shows that autosave
        // wrote them again.
        for (int i = 0; i < 9; i++) { Game.Do("key X"); }
        Assert.True(File.Exists(Path.Combine(Game.saves, "world.wind")) && File.Exists(Path.Combine(Game.saves, "character.leaf")));
        Game.NoException();
    }

    [Fact]
    public void TheDebuggerMirrorsTheGame()
    {
        Game.Ready();
        var holder = new GameObject("Debugger");
        // The holder is inactive while the Debugger is added, so its active flag is set to false
        // before the component is first enabled.
        holder.SetActive(false);
        Debugger debugger = holder.AddComponent<Debugger>();
        debugger.active = false;
        holder.SetActive(true);
        Game.session.Frames(1);
        Assert.Equal(Game.hero.characterName, debugger.staticName);
        Assert.Equal("World Map", debugger.debugPlayerActEnum);

        Game.StartDuel();
        Assert.Equal("Combat", debugger.debugPlayerActEnum);
        Assert.Same(Encounter.currentFight, debugger.debugFight);
        Combat.ClearCombat();
        Common.FireStoryFlare(DuelWinAssets.BuildWinStory());
        Game.Do("frames 3");
        Assert.Same(Storyteller.activeStory, debugger.activeTale);
        Assert.Equal("Event", debugger.debugPlayerActEnum);
        // The holder is destroyed so that the debugger does not stay in the scene that later tests
        // share.
        Object.Destroy(holder);
        Game.NoException();
    }
}
