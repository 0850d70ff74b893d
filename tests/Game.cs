using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one game of the test run, started through the example's scene, with saves in a temporary
/// folder and the log kept for the tests to read.
/// </summary>
public static class Game
{
    public static readonly string saves = Path.Combine(Path.GetTempPath(), "rpg-tests-" + Environment.ProcessId);
    public static readonly StringWriter log = new StringWriter();
    public static readonly Session session;

    static Game()
    {
        Directory.CreateDirectory(saves);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saves);
        Console.SetError(log);
        session = new Session();
    }

    public static Scene scene => session.scene;
    public static Character hero => Root.heroStatic;
    public static World plane => Root.staticRoot.currentWorld.planes[0];

    public static string Do(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands) { screen = session.Do(command); }
        return screen;
    }

    /// <summary>The labels of the story or duel options shown.</summary>
    public static string[] Options() => UnityEngine.Object.FindObjectsOfType<EventButton>().Select(b => b.GetComponentInChildren<TextMeshProUGUI>().text).ToArray();

    /// <summary>The text of the active text object with this name, or null.</summary>
    public static string Text(string name) => UnityEngine.Object.FindObjectsOfType<TextMeshProUGUI>().FirstOrDefault(t => t.name == name)?.text;

    public static string[] Buttons() => UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Button>().Select(b => b.GetComponentInChildren<TextMeshProUGUI>().text).ToArray();

    /// <summary>Back on the world map with no story, fight, menu or box, no bandits and no exception logged since.</summary>
    public static void Ready()
    {
        Root.debugFightChance = 0;
        if (Encounter.currentFight != null) { Combat.ClearCombat(); }
        Storyteller.passiveStories.Clear();
        Storyteller.activeStory = null;
        Common.ResetFocus();
        GUI.metaMenu = GUI.MetaGameMenu.mainGame;
        GUI.gameMenu = GUI.GameMenus.waiting;
        hero.MatchSkill("Athletics").skillXP = 0;
        if (!scene.board.heroToken) { hero.onWorldMap = true; scene.board.SpawnHero(); }
        session.Frames(Session.framesPerCommand);
        log.GetStringBuilder().Clear();
    }

    /// <summary>Lays the hero's token on this tile, as the board does after a city.</summary>
    public static void PlaceHero(WorldTile tile)
    {
        hero.worldLoc = tile.address;
        UnityEngine.Object.Destroy(scene.board.heroToken);
        scene.board.SpawnHero();
        session.Frames(Session.framesPerCommand);
    }

    public static WorldTile Tile(float x, float y) => plane.worldTiles.Values.First(t => Math.Abs(t.address.x - x) < 0.01 && Math.Abs(t.address.y - y) < 0.01);

    public static long Moments(TimeStamp t) => ((((t.year * 12L + t.month) * 30 + t.day) * 24 + t.bell) * 4 + t.chime) * 10 + t.moment;

    /// <summary>Raises a bandit story and fights its chief, as the Fight option does.</summary>
    public static Character StartDuel()
    {
        Ready();
        Common.FireStoryFlare(BanditEncounterAssets.BuildBanditEncounter(plane.worldTiles.Values.First(t => t.landscape.plants.Count > 0)));
        Do("frames 3", "click Fight");
        return Encounter.currentFight.duelOpponent;
    }

    public static void NoException() => Assert.DoesNotContain("Exception:", log.ToString());
}
