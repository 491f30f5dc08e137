// The game's three scenes, built in code with just the objects, children, names and values that the
// scripts assign, look up or read; the scene files and the art are not part of this project, so
// assets are empty objects with names.
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Engine.LoadScene calls each builder after the previous scene's objects are destroyed and before
/// Wake, so every field set here on a script is already filled when that script's Awake runs.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Seconds per frame for Program's wait; Engine.Wait rounds up to whole frames, so wait 1 runs
    /// 50 frames and wait 0.05 runs 3.
    /// </summary>
    public const float FrameLength = 0.02f;

    public static void Register()
    {
        Engine.RegisterScene("Splash", BuildSplash);
        Engine.RegisterScene("MainMenu", BuildMainMenu);
        Engine.RegisterScene("GamePlay", BuildGamePlay);
    }

    /// <summary>
    /// Node gives the object a RectTransform in place of the plain Transform that Thing gives; show
    /// prints it only once its size is set.
    /// </summary>
    static GameObject Node(string name, GameObject parent = null, bool active = true)
    {
        return Attach(new GameObject(name, typeof(RectTransform)), parent, active);
    }

    static GameObject Thing(string name, GameObject parent = null, bool active = true)
    {
        return Attach(new GameObject(name), parent, active);
    }

    /// <summary>
    /// A null parent leaves the object a root, which Engine.Roots lists; an inactive object's
    /// scripts get no Awake until it is active in the hierarchy.
    /// </summary>
    static GameObject Attach(GameObject node, GameObject parent, bool active)
    {
        node.transform.SetParent(parent?.transform);
        node.SetActive(active);
        return node;
    }

    /// <summary>
    /// Panels start as inactive roots, so GameObject.Find and Engine.Target reach neither them nor
    /// their labels until something activates them.
    /// </summary>
    static GameObject Panel(string name, params string[] labels)
    {
        GameObject panel = Node(name, null, false);
        foreach (string label in labels)
        {
            Label(label, panel);
        }
        return panel;
    }

    /// <summary>
    /// Labels keep the default name Text, so one panel can hold several objects of that name, and
    /// Program.Find returns the first in child order.
    /// </summary>
    static void Label(string text, GameObject parent, string name = "Text")
    {
        Node(name, parent).AddComponent<Text>().text = text;
    }

    static Button Button(string name, GameObject parent, Sprite sprite)
    {
        GameObject node = Node(name, parent);
        node.AddComponent<Image>().sprite = sprite;
        return node.AddComponent<Button>();
    }

    /// <summary>
    /// Assets are bare Objects rather than GameObjects, so they never enter the scene list and
    /// print only as their name.
    /// </summary>
    static T Asset<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }

    static void BuildSplash()
    {
        GameObject splash = Node("Splash");
        splash.AddComponent<Splash>();
        Label("New Text", splash, "New Text");
        Label("Truck Driver", splash, "Title");
    }

    static void BuildMainMenu()
    {
        Thing("Ads_Manager").AddComponent<Ads_Manager>();
        MenuManager menu = Thing("MenuManager").AddComponent<MenuManager>();

        // MainMenuPanel is the only panel built active; the panels made below with Panel, and
        // QuitPanel, start hidden.
        menu.MainMenuPanel = Node("MainMenu");
        Node("MainBar", menu.MainMenuPanel).transform.localPosition = new Vector3(0, -300, 0);
        foreach (string name in new[] { "RateUs", "MoreGames", "AdIconBox1", "Privacypolicy" })
        {
            Node(name, menu.MainMenuPanel);
        }
        Label(" SETTINGS", menu.MainMenuPanel);
        menu.adIcons = new[] { Node("AdIcon1", menu.MainMenuPanel), Node("AdIcon2", menu.MainMenuPanel), Node("AdIcon3", menu.MainMenuPanel) };

        menu.loadingPanel = Panel("LoadingPanel", "Loading...");

        menu.ColorSelectionPanel = Panel("ColorSelection", "COLOR SELECTION");
        GameObject selectColor = Node("SelectColor", menu.ColorSelectionPanel);
        selectColor.transform.localPosition = new Vector3(0, -200, 0);
        Node("bar", selectColor);
        Node("Next", selectColor).transform.localPosition = new Vector3(300, 0, 0);
        GameObject back = Node("Back", menu.ColorSelectionPanel);
        back.transform.localPosition = new Vector3(-400, 300, 0);
        Node("Image", back);

        menu.LevelPanel = Panel("LevelSelection", "LEVEL SELECTION");
        menu.LevelPanel1 = Node("Panel1", menu.LevelPanel);
        // Only the first page starts active; Panel2 and Panel3 stay hidden even while
        // LevelSelection is shown.
        menu.LevelPanel2 = Node("Panel2", menu.LevelPanel, false);
        menu.LevelPanel3 = Node("Panel3", menu.LevelPanel, false);
        GameObject[] pages = { menu.LevelPanel1, menu.LevelPanel2, menu.LevelPanel3 };
        menu.LevelButtons = new Button[25];
        for (int i = 0; i < menu.LevelButtons.Length; i++)
        {
            // Nine buttons to a page: i / 9 puts Level1–9 on Panel1, Level10–18 on Panel2 and
            // Level19–25 on Panel3, which holds seven.
            menu.LevelButtons[i] = Button("Level" + (i + 1), pages[i / 9], null);
            Node("LockImage", menu.LevelButtons[i].gameObject);
        }
        menu.nextbtn = Node("NextButton", menu.LevelPanel);
        menu.backbtn = Node("BackButton", menu.LevelPanel, false);

        menu.SettingPanel = Panel("SettingPanel", "MUSIC", "Settings", "BACK");
        ((RectTransform)menu.SettingPanel.transform).sizeDelta = new Vector2(1200, 600);
        menu.soundOn = Asset<Sprite>("soundOn");
        menu.soundOff = Asset<Sprite>("soundOff");
        menu.sound = Button("SoundButton", menu.SettingPanel, menu.soundOn);
        Slider volume = Node("VolumeSlider", menu.SettingPanel).AddComponent<Slider>();
        // This slider is also MusicScript.Volume below, so "slide VolumeSlider" sets what the
        // music script reads; Engine.Target finds it only while SettingPanel is active.
        volume.value = 0.8f;

        menu.Quitepanel = Node("QuitPanel", null, false);
        menu.TruckMat = Asset<Material>("TruckMat");
        menu.Truck = Thing("MenuTruck", null, false);
        // The renderer holds the very Material in menu.TruckMat, so a texture set on one shows on
        // the other.
        menu.Truck.AddComponent<MeshRenderer>().material = menu.TruckMat;
        menu.TruckColors = new Texture[6];
        for (int i = 0; i < menu.TruckColors.Length; i++)
        {
            menu.TruckColors[i] = Asset<Texture>("TruckColor" + i);
        }
        menu.audi = Asset<AudioMixer>("AudioMixer");

        MusicScript music = Thing("Music").AddComponent<MusicScript>();
        music.MyMusic = music.gameObject.AddComponent<AudioSource>();
        music.Volume = volume;
    }

    static GameObject Place(string name, Vector3 position, Quaternion rotation)
    {
        GameObject place = Thing(name);
        place.transform.position = position;
        place.transform.rotation = rotation;
        return place;
    }

    static void BuildGamePlay()
    {
        // RenderSettings is static and nothing resets it on a load, so after GamePlay has been
        // built, show prints Skybox day in any later scene until a script changes it.
        RenderSettings.skybox = Asset<Material>("Skybox day");
        RenderSettings.ambientIntensity = 1;

        GameObject truck = Thing("Truck");
        // GameManger and LevelFail sit on the same Truck object, so "send Truck METHOD" reaches
        // each of them that has the method.
        GameManger game = truck.AddComponent<GameManger>();
        LevelFail fail = truck.AddComponent<LevelFail>();
        foreach (string name in new[] { "GasCylinders", "Objects", "Objects2", "Objects3", "Objects4", "Objects5" })
        {
            Thing(name, truck);
        }
        Thing("Snow", truck, false);
        Thing("Rain", truck, false);

        game.levelPositionOne = Place("levelPositionOne", new Vector3(100, 0, 50), new Quaternion(0, 0.71f, 0, 0.71f));
        game.levelPositionTwo = Place("levelPositionTwo", new Vector3(200, 0, -40), new Quaternion(0, 1, 0, 0));
        game.levelPositionThree = Place("levelPositionThree", new Vector3(-150, 0, 80), new Quaternion(0, -0.71f, 0, 0.71f));
        game.levelPositionFour = Place("levelPositionFour", new Vector3(50, 0, -220), Quaternion.identity);
        // Only Finishcub1 starts active; the other three are hidden roots.
        game.Finishcub = new[] { Thing("Finishcub1"), Thing("Finishcub2", null, false), Thing("Finishcub3", null, false), Thing("Finishcub4", null, false) };

        game.TerrainTexture1 = new[] { Asset<Texture2D>("Grass"), Asset<Texture2D>("Dirt") };
        game.TerrainTexture2 = new[] { Asset<Texture2D>("SnowGround"), Asset<Texture2D>("Ice") };
        game.TerrainTexture3 = new Texture2D[0];
        game.trn = Thing("Terrain").AddComponent<Terrain>();
        game.trn.terrainData = Asset<TerrainData>("TerrainData");
        // The terrain starts with a single layer, the Grass texture, and show prints that name for
        // it.
        game.trn.terrainData.splatPrototypes = new[] { new SplatPrototype { texture = game.TerrainTexture1[0] } };
        game.dirLight = Thing("Directional Light").AddComponent<Light>();
        game.a = Asset<Material>("Skybox a");
        game.b = Asset<Material>("Skybox b");
        game.c = Asset<Material>("Skybox c");
        game.d = Asset<Material>("Skybox d");
        game.e = Asset<Material>("Skybox e");
        game.roadMat1 = Asset<Material>("Road 1");
        game.roadMat2 = Asset<Material>("Road 2");
        game.roadMat3 = Asset<Material>("Road 3");
        game.roadMat4 = Asset<Material>("Road 4");
        game.road = Thing("Road");
        game.road.AddComponent<MeshRenderer>().material = game.roadMat2;
        // One PlayerTruck object is shared: GameManger and LevelFail get it here, and PlayUI gets
        // the same reference at the end.
        game.truckremove = fail.truckremove = Thing("PlayerTruck");

        game.levelCompletePanel = Panel("LevelCompletePanel", "level complete", "main menu", "restart", "next");
        game.GameEnd = Panel("GameEndPanel", "main menu", "restart", "CONGRATULATION");
        fail.levelFailPanel = Panel("LevelFailPanel", "HOME", "RESTART", "level FAIL");

        PlayUI play = Thing("PlayUI").AddComponent<PlayUI>();
        play.pausePanel = Panel("PausePanel", "HOME", "RESTART", "RESume", "PAUSE");
        play.loadingPanel = Panel("LoadingPanel", "Loading...");
        play.steerBtn = Node("SteerButton");
        play.a = Asset<Sprite>("LightOn");
        play.b = Asset<Sprite>("LightOff");
        play.Tilt = Asset<Sprite>("Tilt");
        play.Steer = Asset<Sprite>("Steer");
        play.Touch = Asset<Sprite>("Touch");
        play.TiltSteerTouch = Button("TiltSteerTouch", null, play.Steer);
        play.lightBtn = Button("LightButton", null, play.a);
        play.truckremove = game.truckremove;
    }
}
