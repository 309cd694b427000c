/*
 * Builds both scenes in code, through the builders that Game.Start registers. Make creates each
 * object as a root and then moves it under its parent. Add gives every component its own new
 * object. Build1 fills the managers' fields with the objects they need and wires the few events by
 * hand. It also keeps the prefabs and both ad panels inactive, so the click command cannot find
 * them until game code turns them on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code: the objects a scene file would hold, with the fields that
/// the Inspector would set and the few events that the scene wires.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The cities of each continent in DataManager's seeding order, with their positions under
    /// 世界Panel; 首都 stands at the origin, so each distance lies between about 0.5 and 3.
    /// </summary>
    static readonly (string name, float x, float y)[][] cities =
    {
        new[] { ("平壤", 0.6f, 0.3f), ("首尔", 0.7f, 0.2f), ("东京", 1.2f, 0.2f), ("啥尔滨", 0.5f, 0.6f), ("拉萨", -0.9f, -0.3f),
            ("乌鲁木齐", -1.2f, 0.5f), ("莫斯科", -1.6f, 1.2f), ("亚力山大", -2.2f, -0.6f), ("台湾", 0.6f, -0.6f), ("香港", 0.3f, -0.8f),
            ("三亚", 0.1f, -1.0f), ("曼谷", -0.4f, -1.3f), ("新加坡", -0.2f, -1.8f), ("马尼拉", 0.8f, -1.1f) },
        new[] { ("英国", -2.6f, 1.0f), ("瑞典", -2.0f, 1.6f), ("芬兰", -1.8f, 1.7f), ("乌克兰", -1.8f, 1.0f), ("希腊", -2.1f, 0.4f),
            ("意大利", -2.4f, 0.6f), ("法国", -2.6f, 0.8f), ("德国", -2.3f, 1.0f), ("西班牙", -2.8f, 0.4f), ("葡萄牙", -2.9f, 0.3f) },
        new[] { ("突尼斯", -2.5f, 0.0f), ("利比亚", -2.2f, -0.2f), ("南非", -2.0f, -2.0f), ("索马里", -1.5f, -1.0f), ("肯尼亚", -1.6f, -1.3f) },
        new[] { ("加拿大", 2.0f, 1.8f), ("纽约", 2.4f, 1.2f), ("华盛顿", 2.4f, 1.0f), ("旧金山", 1.8f, 0.9f), ("墨西哥", 2.0f, 0.0f) },
        new[] { ("哥伦比亚", 2.3f, -0.8f), ("巴西", 2.2f, -1.6f), ("智利", 1.9f, -2.0f), ("阿根迁", 2.1f, -1.9f), ("乌拉圭", 2.3f, -1.7f) },
    };

    /// <summary>
    /// Scene 0: the start screen.
    /// </summary>
    public static void Build0()
    {
        // The start button's path is Canvas/StartPanel/开始游戏Button, which is what a click command
        // must name.
        StartPanel startPanel = Add<StartPanel>("StartPanel", Make("Canvas", null));
        startPanel.button开始游戏 = MakeButton("开始游戏Button", startPanel.transform, "开始游戏");
    }

    /// <summary>
    /// Scene 1: the world map, the five route panels, the top bar, the ad buttons and the managers.
    /// </summary>
    public static void Build1()
    {
        Transform canvas = Make("Canvas", null);
        // Canvas, 中部显示Panel and 世界Panel all sit at the origin. Since parents add only their local
        // position, each city's world position equals its listed x and y, and 首都's is (0, 0, 0).
        Transform world = Make("世界Panel", Make("中部显示Panel", canvas));
        Transform capital = Make("首都", world);

        DataManager dataManager = Add<DataManager>("DataManager", null);
        // The array holds DataManager's own lists, so the adds below fill its fields. The row
        // order in cities must match this order of continents.
        List<Transform>[] targets = { dataManager.listTarget亚洲, dataManager.listTarget欧洲, dataManager.listTarget非洲, dataManager.listTarget北美, dataManager.listTarget南美 };
        for (int i = 0; i < cities.Length; i++)
        {
            foreach ((string name, float x, float y) in cities[i])
            {
                // 首尔 at (0.7, 0.2), for example, ends up √0.53 ≈ 0.73 from 首都.
                targets[i].Add(Make(name, world, x, y));
            }
        }

        Transform prefabs = Make("Prefabs", null);
        // With Prefabs inactive, GameObject.Find and Show never reach the plane, floating text or
        // route row. A copy made under an active parent keeps its own active flag and is live.
        prefabs.gameObject.SetActive(false);
        GameObject plane = Add<PlaneController>("Plane", prefabs).gameObject;
        GameObject floatingText = Add<Text>("飘字", prefabs).gameObject;
        // One route row serves as the template for all five panels.
        GameObject routeItem = RouteItem(prefabs);

        ToolManager toolManager = Add<ToolManager>("ToolManager", null);
        toolManager.planeItem = plane;
        toolManager.startTf = capital;

        亚洲Panel panel亚洲 = Add<亚洲Panel>("亚洲Panel", canvas);
        (panel亚洲.toolManager, panel亚洲.航线Item, panel亚洲.gridTf) = (toolManager, routeItem, Make("Grid", panel亚洲.transform));
        欧洲Panel panel欧洲 = Add<欧洲Panel>("欧洲Panel", canvas);
        (panel欧洲.toolManager, panel欧洲.航线Item, panel欧洲.gridTf) = (toolManager, routeItem, Make("Grid", panel欧洲.transform));
        非洲Panel panel非洲 = Add<非洲Panel>("非洲Panel", canvas);
        (panel非洲.toolManager, panel非洲.航线Item, panel非洲.gridTf) = (toolManager, routeItem, Make("Grid", panel非洲.transform));
        北美Panel panel北美 = Add<北美Panel>("北美Panel", canvas);
        (panel北美.toolManager, panel北美.航线Item, panel北美.gridTf) = (toolManager, routeItem, Make("Grid", panel北美.transform));
        南美Panel panel南美 = Add<南美Panel>("南美Panel", canvas);
        (panel南美.toolManager, panel南美.航线Item, panel南美.gridTf) = (toolManager, routeItem, Make("Grid", panel南美.transform));

        GameManager gameManager = Add<GameManager>("GameManager", null);
        // GameManager gets the same plane prefab and the same capital as ToolManager.
        gameManager.planeItem = plane;
        gameManager.startTf = capital;
        gameManager.item飘字 = floatingText;
        gameManager.moneyText = Add<Text>("金币Text", canvas);
        gameManager.starText = Add<Text>("星星Text", canvas);
        gameManager.panel亚洲 = panel亚洲;
        gameManager.panel欧洲 = panel欧洲;
        gameManager.panel非洲 = panel非洲;
        gameManager.panel北美 = panel北美;
        gameManager.panel南美 = panel南美;

        AudioManager audioManager = Add<AudioManager>("AudioManager", null);
        // Each source is named for its sound, and Play prints that name with the volume.
        audioManager.audio背景 = Add<AudioSource>("背景", audioManager.transform);
        audioManager.audio按键 = Add<AudioSource>("按键", audioManager.transform);
        audioManager.audio升级 = Add<AudioSource>("升级", audioManager.transform);
        audioManager.audio错误提示 = Add<AudioSource>("错误提示", audioManager.transform);
        // The slider's path is Canvas/音量Slider, for the slide command.
        audioManager.slider音量 = Add<Slider>("音量Slider", canvas);

        广告Manager adManager = Add<广告Manager>("广告Manager", null);
        广告Controller adController = Add<广告Controller>("广告Controller", null);
        // The chained assignment gives the ad controller and the ad manager the same button
        // object.
        adController.rewardLoad = adManager.rewardButton = MakeButton("激励视频Button", canvas, "看视频得星星", audioManager);
        adController.rewardPanel = Make("激励视频Panel", canvas).gameObject;
        // Both ad panels start inactive, and each has a child called 展示Button. Click can reach one
        // only once something shows its panel.
        adController.rewardPanel.SetActive(false);
        adController.rewardShow = MakeButton("展示Button", adController.rewardPanel.transform, "展示激励视频", audioManager);
        adController.fullLoad = MakeButton("插屏Button", canvas, "看插屏得星星", audioManager);
        Toggle downloadConfirm = Add<Toggle>("下载确认Toggle", canvas);
        // The listener ignores the new value and passes the toggle itself, so the handler reads
        // isOn from it.
        downloadConfirm.onValueChanged.AddListener(isOn => adManager.OnConfirmDialogValueChanged(downloadConfirm));
        adController.fullPanel = Make("插屏Panel", canvas).gameObject;
        adController.fullPanel.SetActive(false);
        adController.fullShow = MakeButton("展示Button", adController.fullPanel.transform, "展示插屏", audioManager);
    }

    /// <summary>
    /// The route row: its Texts, the three upgrade panels and the unlock panel.
    /// </summary>
    static GameObject RouteItem(Transform parent)
    {
        Transform item = Make("航线Item", parent);
        // These four Texts are direct children of the row, found by name.
        foreach (string name in new[] { "Target", "票价", "班次盈利", "总计盈利" })
        {
            Add<Text>(name, item);
        }
        foreach (string upgrade in new[] { "航速", "座位", "装修" })
        {
            Transform panel = Make(upgrade + "Panel", item);
            Add<Text>(upgrade, panel);
            // Upgrade and unlock buttons get an empty label and no click sound.
            MakeButton("金币升级Button", panel, "");
            MakeButton("星星升级Button", panel, "");
        }
        Transform unlockPanel = Make("解锁Panel", item);
        Add<Text>("Text", unlockPanel);
        MakeButton("金币解锁Button", unlockPanel, "");
        MakeButton("星星解锁Button", unlockPanel, "");
        return item.gameObject;
    }

    /// <summary>
    /// A Button with a child Text; with an AudioManager, a click also plays its key sound, as the
    /// scene's event does.
    /// </summary>
    static Button MakeButton(string name, Transform parent, string label, AudioManager clickSound = null)
    {
        Button button = Add<Button>(name, parent);
        // The label lives on a child called Text, so Show prints it at the button's path plus
        // /Text.
        Add<Text>("Text", button.transform).text = label;
        if (clickSound != null)
        {
            // Listeners run in the order they were added, so the key sound plays before any
            // listener that game code adds later.
            button.onClick.AddListener(clickSound.Audio按键);
        }
        return button;
    }

    static Transform Make(string name, Transform parent, float x = 0, float y = 0)
    {
        Transform transform = new GameObject(name).transform;
        // The new object starts as a root. Setting the parent moves it into the parent's children,
        // and the local position is set afterwards because reparenting keeps it.
        transform.parent = parent;
        transform.localPosition = new Vector3(x, y, 0);
        return transform;
    }

    /// <summary>
    /// Every component gets a new object of its own, named name, under parent.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).gameObject.AddComponent<T>();
}
