/*
 * Builds the game's scene in code: a root object carrying Root and BoardControl with blank sprites
 * and inactive token templates, a camera, and a GUI object holding eight panels. Each panel helper
 * makes an inactive box, adds the panel's controller, and creates a named child text for each text
 * field it fills. It also creates buttons whose clicks call methods on the controller or on the
 * GUI component. Objects are created inactive and their fields filled before activation, so Awake
 * and OnEnable see a fully wired object. Root and camera are switched on last, while the GUI
 * object is left inactive here.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UI = UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code, as the editor would have saved it: the objects, their components,
/// the fields the Inspector sets and blank sprites.
/// </summary>
public class Scene
{
    /// <summary>
    /// Kept after building so callers such as Session can reach the board's hero token and the
    /// camera position.
    /// </summary>
    public GameObject root, camera, gui;
    public Root game;
    public BoardControl board;

    public static Scene Build()
    {
        var scene = new Scene();
        // Root stays inactive while its components and fields are added, so Root and BoardControl
        // are not woken with empty fields; it is activated at the end of Build.
        scene.root = Inactive("Root");
        scene.game = scene.root.AddComponent<Root>();
        scene.board = scene.root.AddComponent<BoardControl>();
        // The three art arrays get five, one and one blank sprites, which carry no image.
        scene.board.tileArt = Blank(5);
        scene.board.cityArt = Blank(1);
        scene.board.charArt = Blank(1);
        scene.board.blankTile = Token("Tile", false);
        // The tile template's display points at its own renderer; when the template is
        // instantiated, a clone's display points at the clone's renderer instead.
        scene.board.blankTile.AddComponent<TileDisplayControl>().display = scene.board.blankTile.GetComponent<SpriteRenderer>();
        scene.board.heroPrefab = Token("Hero", true);
        scene.board.heroPrefab.AddComponent<CharacterControl>();
        scene.board.settlementToken = Token("Settlement", true);
        // These three containers are created active and at the top level, not under root.
        scene.board.boardGO = new GameObject("Board");
        scene.board.characterGO = new GameObject("Characters");
        scene.board.settlementsGO = new GameObject("Settlements");
        scene.game.boardControl = scene.board;

        scene.camera = Inactive("Main Camera");
        scene.camera.AddComponent<Camera>();
        scene.camera.AddComponent<CameraControl>();
        // Moved back along z so that objects at z 0 sit in front of the camera.
        scene.camera.transform.position = new Vector3(0, 0, -10);

        scene.gui = Inactive("GUI");
        scene.game.guiRoot = scene.gui;
        GUI gui = scene.gui.AddComponent<GUI>();
        gui.mainMenuBox = MainMenuBox(gui);
        gui.characterBuilder = CharacterBuilder();
        gui.encounterBox = EncounterBox();
        gui.activeGameBoxes = ActiveGameBoxes(gui);
        gui.characterBox = CharacterBox();
        gui.inventoryBox = InventoryBox();
        gui.cultureBox = Inactive("Culture Box");
        gui.cultureBox.AddComponent<CulturePanel>();
        gui.deityBox = DeityBox();
        // Parenting each box under the GUI object keeps its world position, and because the GUI
        // object is inactive, none of the panels wakes here.
        foreach (var box in new[] { gui.mainMenuBox, gui.characterBuilder, gui.encounterBox, gui.activeGameBoxes, gui.characterBox, gui.inventoryBox, gui.cultureBox, gui.deityBox })
        {
            box.transform.parent = scene.gui.transform;
        }

        // Activating root sends Awake and OnEnable to Root and BoardControl with all their fields
        // set; their Start waits for the first frame.
        scene.root.SetActive(true);
        scene.camera.SetActive(true);
        return scene;
    }

    static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Makes count separate sprites; a count of 0 gives an empty array.
    /// </summary>
    static Sprite[] Blank(int count) => Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();

    /// <summary>An inactive template with a blank sprite and a collider of half a step.</summary>
    static GameObject Token(string name, bool controlled)
    {
        GameObject token = Inactive(name);
        token.AddComponent<SpriteRenderer>();
        // The radius of half a step gives each token a collider one step across.
        token.AddComponent<CircleCollider2D>().radius = BasicRules.stepSize / 2;
        // Only the hero and settlement templates get MonoControl; the tile template does not.
        if (controlled) { token.AddComponent<MonoControl>(); }
        return token;
    }

    static TextMeshProUGUI Text(GameObject parent, string name)
    {
        var go = new GameObject(name);
        // The new text object becomes a child of the parent, so it is active only while the parent
        // is.
        go.transform.parent = parent.transform;
        return go.AddComponent<TextMeshProUGUI>();
    }

    static GameObject Button(GameObject parent, string label, UnityAction onClick) => Button(parent, label, onClick, out _);

    /// <summary>
    /// The object is named after the label plus " Button", and its child "Label" holds the caption
    /// that Session reads as the button's label. A null onClick adds no listener, as with the
    /// encounter options.
    /// </summary>
    static GameObject Button(GameObject parent, string label, UnityAction onClick, out TextMeshProUGUI caption)
    {
        var go = new GameObject(label + " Button");
        go.transform.parent = parent.transform;
        UI.Button button = go.AddComponent<UI.Button>();
        caption = Text(go, "Label");
        caption.text = label;
        if (onClick != null) { button.onClick.AddPersistentListener(onClick); }
        return go;
    }

    static GameObject MainMenuBox(GUI gui)
    {
        GameObject box = Inactive("Main Menu");
        MainMenu menu = box.AddComponent<MainMenu>();
        Button(box, "New", menu.NewButton);
        // The Save button and its caption are stored on the menu, so the menu can reach them
        // later.
        menu.saveButton = Button(box, "Save", menu.SaveButton, out menu.saveCaption);
        Button(box, "Load", menu.LoadButton);
        Button(box, "Character Creator", gui.CharacterCreatorSwitch);
        Button(box, "Exit", menu.ExitButton);
        menu.returnButton = Button(box, "Return", menu.ReturnButton);
        return box;
    }

    static GameObject CharacterBuilder()
    {
        GameObject box = Inactive("Character Creator");
        CharacterCreator creator = box.AddComponent<CharacterCreator>();
        creator.nameField = Text(box, "Name Field");
        creator.raceDisplay = Text(box, "Race");
        creator.cultureDisplay = Text(box, "Culture");
        Button(box, "Previous Race", creator.CycleRaceBackward);
        Button(box, "Next Race", creator.CycleRaceForward);
        Button(box, "Confirm", creator.ConfirmButton);
        Button(box, "Back", creator.BackButton);
        return box;
    }

    static GameObject EncounterBox()
    {
        GameObject box = Inactive("Encounter");
        EventPanel panel = box.AddComponent<EventPanel>();
        panel.captionDislay = Text(box, "Caption");
        panel.textDisplay = Text(box, "Story");
        panel.synopsisDisplay = Text(box, "Summary");
        // Makes four option buttons with blank captions, renamed Option 1 to Option 4, each with
        // an EventButton and hidden until used.
        panel.dynamicButtons = Enumerable.Range(1, 4).Select(i =>
        {
            GameObject option = Button(box, "", null);
            option.name = "Option " + i;
            option.AddComponent<EventButton>();
            option.SetActive(false);
            return option;
        }).ToArray();
        return box;
    }

    static GameObject ActiveGameBoxes(GUI gui)
    {
        GameObject box = Inactive("Game");
        CharacterBox hud = box.AddComponent<CharacterBox>();
        hud.playerText = Text(box, "Hero");
        hud.healthText = Text(box, "Health");
        hud.locationText = Text(box, "Location");
        // The clock sits on the same Game box as the character display, so both show and hide
        // together.
        DebugClock clock = box.AddComponent<DebugClock>();
        clock.timeDisplay = Text(box, "Clock");
        clock.tickButton = Button(box, "Advance", clock.Advance);
        Button(box, "Menu", gui.MainMenuSwitch);
        Button(box, "Character", gui.CharacterBoxSwitch);
        Button(box, "Inventory", gui.InventoryBoxSwitch);
        Button(box, "Culture", gui.CultureBoxSwitch);
        Button(box, "Deity", gui.DeityBoxSwitch);
        return box;
    }

    static GameObject CharacterBox()
    {
        GameObject box = Inactive("Character Box");
        CharacterDisplayUI sheet = box.AddComponent<CharacterDisplayUI>();
        sheet.nameplate = Text(box, "Character Name");
        sheet.racedisplay = Text(box, "Character Race");
        sheet.culturedisplay = Text(box, "Character Culture");
        sheet.deityDisplay = Text(box, "Character Deity");
        // Nine attribute texts, named Attribute 1 to Attribute 9 in order.
        sheet.attributeLabels = Enumerable.Range(1, 9).Select(i => Text(box, "Attribute " + i)).ToArray();
        sheet.basicSkillDisplay = Text(box, "Skills");
        Button(box, "Close", sheet.CloseButton);
        return box;
    }

    static GameObject InventoryBox()
    {
        GameObject box = Inactive("Inventory Box");
        InventoryPanel panel = box.AddComponent<InventoryPanel>();
        panel.nameplate = Text(box, "Inventory Name");
        panel.racedisplay = Text(box, "Inventory Race");
        panel.culturedisplay = Text(box, "Inventory Culture");
        panel.deityDisplay = Text(box, "Inventory Deity");
        panel.mainWeaponDisplay = Text(box, "Weapon");
        panel.mainWeaponDescription = Text(box, "Weapon Description");
        Button(box, "Close", panel.CloseButton);
        return box;
    }

    static GameObject DeityBox()
    {
        GameObject box = Inactive("Deity Box");
        DeityPanel panel = box.AddComponent<DeityPanel>();
        panel.namePlate = Text(box, "Deity Box Name");
        panel.raceDisplay = Text(box, "Deity Box Race");
        panel.cultureDisplay = Text(box, "Deity Box Culture");
        panel.deityDisplay = Text(box, "Deity Box Deity");
        panel.playerPatronDeity = Text(box, "Patron Deity");
        panel.deityExpandedDescriptor = Text(box, "Tenets");
        Button(box, "Close", panel.CloseButton);
        return box;
    }
}
