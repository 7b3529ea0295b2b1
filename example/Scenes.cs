// Plays the engine's part: builds the scenes in code, as the editor's scene files would, and fills the
// components' fields as the Inspector would. The maps' art is missing: every map scene shares one
// blank placeholder tilemap in three bands of white, gray and black tiles.
using System;
using System.Collections.Generic;
using System.Reflection;
using App.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// GameHost installs Build as Engine.SceneBuilder, and each LoadScene call then fills the new scene
/// through it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Counted in cells: the map covers x from 0 to 99 and y from 0 to 49.
    /// </summary>
    public const int MapWidth = 100, MapHeight = 50;

    /// <summary>
    /// Any name other than the main menu's builds the same map scene.
    /// </summary>
    public static void Build(string sceneName)
    {
        if (sceneName == StringTable.bkd())
        {
            BuildMainMenu();
        }
        else
        {
            BuildMap();
        }
    }

    static void BuildMainMenu()
    {
        // Only the main panel starts active. The new-game and load panels, and any children under
        // them, are hidden from press and set until a script switches them on.
        var menu = Obj("MainMenu").AddComponent<MainMenuController>();
        menu.mainMenuPanel = Obj("MainMenuPanel");
        menu.newGamePanel = Obj("NewGamePanel", null, false);
        menu.loadGamePanel = Obj("LoadGamePanel", null, false);
        Ui<Text>("MainMenuTitle", menu.mainMenuPanel).text = "Welcome";
        Ui<Text>("NewGameTitle", menu.newGamePanel).text = "Pick a map";
        Ui<Text>("LoadGameTitle", menu.loadGamePanel).text = "Saved games";
        var load = menu.loadGamePanel.AddComponent<SaveLoadMenu>();
        load.loadPanel = Obj("LoadList", menu.loadGamePanel).transform;
        // Load entries are copied from this prefab, and their label is its child Text.
        load.loadButton = Prefab("LoadButton", typeof(Button));
    }

    static void BuildMap()
    {
        var tilemap = Obj("Tilemap").AddComponent<Tilemap>();
        for (int x = 0; x < MapWidth; x++)
        {
            for (int y = 0; y < MapHeight; y++)
            {
                // Integer division puts the band edges at 50/3 = 16 and 100/3 = 33. Rows 0–15 are
                // white, 16–32 gray and 33–49 black.
                tilemap.SetTile(new Vector3Int(x, y, 0), y < MapHeight / 3 ? Color.white : y < MapHeight * 2 / 3 ? Color.gray : Color.black);
            }
        }
        var cameraObject = Obj("Main Camera");
        // MapWidth / 2 and MapHeight / 2 give the centre (50, 25), and z of -10 sits the camera in
        // front of the tiles.
        cameraObject.transform.position = new Vector3(MapWidth / 2, MapHeight / 2, -10);
        var cam = cameraObject.AddComponent<Camera>();
        // An orthographic size is half the view's height, so 30 shows 60 units vertically, enough
        // for all 50 rows.
        cam.orthographicSize = 30;
        var camControl = cameraObject.AddComponent<CameraController>();

        var menu = Obj("GameMenu").AddComponent<GameMenu>();
        menu.exitObject = Obj("PauseMenu");
        // Exit, save and load menus start inactive under the pause object, while the weight menu
        // starts active.
        menu.exitMenu = Obj("ExitMenu", menu.exitObject, false);
        Ui<Text>("ExitMenuTitle", menu.exitMenu).text = "Paused";
        menu.saveMenu = Obj("SaveMenu", menu.exitObject, false);
        menu.loadMenu = Obj("LoadMenu", menu.exitObject, false);
        menu.weightMenu = Obj("WeightMenu", menu.exitObject);
        // The camera controller and the game menu each hold a reference to the other.
        camControl.escapeState = menu;
        menu.cam = camControl;

        var card = Obj("NationManager").AddComponent<NationManager>();
        var brush = Obj("Brush", null, true, typeof(SpriteRenderer)).AddComponent<NationPainter>();
        var tileMan = Obj("MapController").AddComponent<MapController>();
        var save = Obj("SaveManager").AddComponent<SaveManager>();
        var colPic = BuildColorPicker();

        var weights = menu.weightMenu.AddComponent<CardWeightMenu>();
        weights.card = card;
        weights.brush = brush;
        weights.escapeState = menu;
        // SliderAt sets each weight slider's starting value, for example 4 for LargeExpandSlider
        // and 4500 for DrawSlider.
        weights.leSlider = SliderAt("LargeExpandSlider", menu.weightMenu, 4);
        weights.meSlider = SliderAt("MediumExpandSlider", menu.weightMenu, 4);
        weights.seSlider = SliderAt("SmallExpandSlider", menu.weightMenu, 4);
        weights.sSlider = SliderAt("SplitSlider", menu.weightMenu, 2);
        weights.ssSlider = SliderAt("SmallSplitSlider", menu.weightMenu, 2);
        weights.uSlider = SliderAt("UnionSlider", menu.weightMenu, 1);
        weights.nnSlider = SliderAt("NewNationSlider", menu.weightMenu, 1);
        weights.nlSlider = SliderAt("NewLeaderSlider", menu.weightMenu, 1);
        weights.bcSlider = SliderAt("BuildCastleSlider", menu.weightMenu, 1);
        weights.drawSlider = SliderAt("DrawSlider", menu.weightMenu, 4500);
        weights.scroll = Ui<Scrollbar>("WeightScroll", menu.weightMenu);

        // NationManager, NationPainter, MapController and SaveManager are wired to each other
        // here, as the Inspector would link them.
        card.brush = brush;
        card.cardText = Ui<TextMeshProUGUI>("CardText", null);
        card.turnText = Ui<TextMeshProUGUI>("TurnText", null);
        card.NewNationInput = Obj("NewNationInput");
        card.inputName = Ui<TMP_InputField>("InputName", card.NewNationInput);
        card.colPic = colPic;
        card.tileMan = tileMan;

        brush.card = card;
        brush.colorBar = Ui<Image>("ColorBar", null);
        brush.tilemap = tilemap;
        brush.tileMan = tileMan;
        brush.cam = cam;
        brush.inspectorObject = Obj("Inspector", null, false);
        brush.inspectorColor = new[] { Ui<Image>("InspectorColor", brush.inspectorObject), Ui<Image>("InspectorBanner", brush.inspectorObject) };
        brush.inspectorName = Ui<TextMeshProUGUI>("InspectorName", brush.inspectorObject);
        brush.inspectorOrigin = Ui<TextMeshProUGUI>("InspectorOrigin", brush.inspectorObject);
        brush.tileCountInspector = Ui<TextMeshProUGUI>("InspectorTiles", brush.inspectorObject);
        brush.inspectorLeader = Ui<TextMeshProUGUI>("InspectorLeader", brush.inspectorObject);
        brush.traitText = Ui<TextMeshProUGUI>("InspectorTraits", brush.inspectorObject);
        brush.editNameInput = Ui<TMP_InputField>("EditNameInput", brush.inspectorObject, false);
        brush.editLeaderInput = Ui<TMP_InputField>("EditLeaderInput", brush.inspectorObject, false);
        brush.uniteButton = Obj("UniteButton", null, false);
        Ui<Text>("UniteButtonTitle", brush.uniteButton).text = "Unite";
        brush.colorEditor = Obj("ColorEditor", null, false);
        Ui<Text>("ColorEditorTitle", brush.colorEditor).text = "Edit colour";
        brush.colPic = colPic;

        tileMan.tilemap = tilemap;
        tileMan.brush = brush;
        tileMan.card = card;
        tileMan.weights = weights;
        tileMan.esc = menu;
        tileMan.modeText = Ui<TextMeshProUGUI>("ModeText", null);
        // Each list starts with exactly one entry at index 0. Map skips that index when it builds
        // its legend.
        tileMan.kingdomNames = new List<string> { "Unclaimed" };
        tileMan.kingdomColors = new List<Color> { Color.white };
        tileMan.originNames = new List<string> { "None" };
        tileMan.originColors = new List<Color> { Color.white };
        tileMan.leaderNames = new List<string> { "None" };
        tileMan.leaderTraits = new List<string> { "None" };
        tileMan.terrainTraits = new List<string> { "None" };
        tileMan.fortLocations = new List<Vector3Int>();
        tileMan.forts = new List<Forts>();
        tileMan.mountColor = Obj("MountColor", null, true, typeof(SpriteRenderer));
        // Map reads this SpriteRenderer's colour for the '^' mountain symbol, so cells must carry
        // exactly this colour to print as mountains.
        tileMan.mountColor.GetComponent<SpriteRenderer>().color = new Color(0.45f, 0.3f, 0.2f);
        tileMan.city = Obj("City");
        Ui<TextMeshProUGUI>("BackgroundTOP", Obj("FortNameCityObject", tileMan.city));
        // City becomes a prefab together with its nested FortNameCityObject and BackgroundTOP
        // text.
        Engine.MakePrefab(tileMan.city);
        tileMan.markers = Obj("Markers");
        tileMan.nameCity = Obj("NameCity", null, false);
        tileMan.cityNameInput = Ui<TMP_InputField>("CityNameInput", tileMan.nameCity);

        save.saveName = Ui<TMP_InputField>("SaveName", menu.saveMenu);
        save.savePanel = Obj("SaveList", menu.saveMenu).transform;
        // Save list entries are copies of this prefab.
        save.saveText = Prefab("SaveText");
        save.card = card;
        save.brush = brush;
        save.tilemapManager = tileMan;

        // The in-game load menu gets its own SaveLoadMenu, separate from the one on the main menu.
        menu.load = menu.loadMenu.AddComponent<SaveLoadMenu>();
        menu.load.loadPanel = Obj("LoadList", menu.loadMenu).transform;
        menu.load.loadButton = Prefab("LoadButton", typeof(Button));
        menu.card = card;
        menu.brush = brush;
        menu.save = save;
        menu.tileMan = tileMan;

        var nameTag = Obj("NameTag");
        Ui<Text>("NameTagTitle", nameTag).text = "Name tag";
        Obj("NameTagToggle").AddComponent<NameTagToggle>().nameTag = nameTag;
        Obj("PixelGrid").AddComponent<PixelGrid>();
        Obj("LeaderNames").AddComponent<leaderNames>();
    }

    /// <summary>
    /// The picker's fields are private, so they are filled through Inspector. Each string must
    /// match a field name exactly: otherwise GetField returns null and SetValue throws.
    /// </summary>
    static colorPicker BuildColorPicker()
    {
        var pickerObject = Obj("ColorPicker");
        var colPic = pickerObject.AddComponent<colorPicker>();
        // The hue slider starts at 0.
        Inspector(colPic, "hueSlider", SliderAt("HueSlider", pickerObject, 0));
        Inspector(colPic, "hueImage", Ui<RawImage>("HueImage", pickerObject));
        Inspector(colPic, "outputImage", Ui<RawImage>("OutputImage", pickerObject));
        var svImage = Ui<RawImage>("SVImage", pickerObject);
        ((RectTransform)svImage.transform).sizeDelta = new Vector2(100, 100);
        Inspector(colPic, "satValImage", svImage);
        var svControl = svImage.gameObject.AddComponent<SVImageControl>();
        Inspector(svControl, "pickerImage", Ui<Image>("SVPicker", svImage.gameObject));
        return colPic;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] types)
    {
        var g = new GameObject(name, types);
        // A null parent leaves the object at the root, and false keeps its local transform instead
        // of preserving world position.
        g.transform.SetParent(parent?.transform, false);
        g.SetActive(active);
        return g;
    }

    static T Ui<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        // The RectTransform is added alongside T because PointerAt casts the transform to one.
        return Obj(name, parent, active, typeof(RectTransform), typeof(T)).GetComponent<T>();
    }

    static Slider SliderAt(string name, GameObject parent, float value)
    {
        var slider = Ui<Slider>(name, parent);
        slider.value = value;
        return slider;
    }

    // A prefab: an object with a child Text, kept out of the scene for Instantiate to copy.
    static GameObject Prefab(string name, params Type[] types)
    {
        var prefab = Obj(name, null, true, types);
        // press and the save list find this label through GetComponentInChildren<Text>.
        Ui<Text>("Label", prefab);
        Engine.MakePrefab(prefab);
        return prefab;
    }

    // Sets a [SerializeField] private field, as the Inspector does.
    static void Inspector(object target, string field, object value)
    {
        // Public fields are included in the flags, so a public field can be set by the same call.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
