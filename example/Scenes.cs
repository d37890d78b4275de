// The host's part of the three scenes: builds in code the objects that the scene files hold, sets their
// inspector values and wires the buttons, in the build order the scripts load (0 main menu, 1 shop, 2 game).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes.Clear();
        Engine.Scenes.Add(MainMenu);
        Engine.Scenes.Add(Shop);
        Engine.Scenes.Add(Game);
    }

    /// <summary>
    /// Clicks the active button of that name, if it can be clicked, then runs a frame; when that frame
    /// loaded a scene, one more, so the new scene has started as at its first picture.
    /// </summary>
    public static bool Click(string name)
    {
        var button = Engine.ActiveObjects.Where(o => o.name == name).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
        bool clickable = button != null && button.interactable;
        if (button == null)
            Console.WriteLine("There is no button " + name + " on the screen.");
        else if (!clickable)
            Console.WriteLine(name + " can't be clicked.");
        else
            button.onClick.Invoke();
        int loads = Engine.ScenesLoaded;
        Engine.Frame();
        if (Engine.ScenesLoaded != loads)
            Engine.Frame();
        return clickable;
    }

    static GameObject Place(GameObject go, Transform parent, float x, float y, float z = 0)
    {
        go.transform.parent = parent;
        go.transform.position = (parent == null ? new Vector3(0, 0, 0) : parent.position) + new Vector3(x, y, z);
        return go;
    }

    /// <summary>A UI object at (x, y) from its parent, or on the screen.</summary>
    static GameObject Ui(string name, Transform parent, float x, float y, bool active = true)
    {
        var go = Place(new GameObject(name, typeof(RectTransform)), parent, x, y);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, float x, float y, string text = "")
    {
        var label = Ui(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject ButtonOf(string name, Transform parent, float x, float y, string label, params UnityAction[] calls)
    {
        var go = Ui(name, parent, x, y);
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        foreach (var call in calls)
            button.onClick.AddListener(call);
        Label(name + "Text", go.transform, 0, 0, label);
        return go;
    }

    static GameObject Box(string name, float x, float y, float z, float width, float height, bool trigger)
    {
        var go = Place(new GameObject(name), null, x, y, z);
        go.transform.localScale = new Vector3(width, height, 1);
        go.AddComponent<Collider>().isTrigger = trigger;
        return go;
    }

    static void CameraObject()
    {
        var camera = Place(new GameObject("Camera"), null, 0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<ControllingCameraAspectScript>().AspectRatio = new Vector2(9, 16);
    }

    static void MainMenu()
    {
        CameraObject();
        var menuObject = new GameObject("MainMenu");
        var menu = menuObject.AddComponent<MainMenuManager>();
        menuObject.AddComponent<AudioSource>();

        menu.optionsPanel = Ui("OptionsPanel", null, 360, 500, false);
        menu.volumeCheckbox = ButtonOf("Mute", menu.optionsPanel.transform, 0, 60, "Sound", menu.MuteVolume);
        ButtonOf("Reset", menu.optionsPanel.transform, 0, -60, "Reset all", menu.ResetAll);
        menu.loadingScreen = Ui("LoadingScreen", null, 360, 640, false);
        menu.loadingScreen.AddComponent<Image>();
        ButtonOf("Play", null, 360, 900, "Play", menu.Play);
        ButtonOf("Exit", null, 360, 780, "Exit", menu.Exit);
        ButtonOf("Options", null, 360, 660, "Options", menu.OpenOrCloseOptionsPanel);

        var blur = Box("BlurDollar", 0, 15, 5, 1, 1, false);
        blur.tag = "blurMoney";
        blur.AddComponent<BlurDollarMovement>().fallSpeed = 2;
        var spawner = Box("Spawner", 0, -15, 5, 20, 1, true);
        spawner.AddComponent<Spawner>();
        spawner.AddComponent<Rigidbody>();
    }

    static void Shop()
    {
        var shopObject = new GameObject("Shop");
        var shop = shopObject.AddComponent<ShopManager>();
        shopObject.AddComponent<AudioSource>();

        shop.box02Price = 3; shop.box03Price = 8; shop.box04Price = 20;
        shop.heart02Price = 1; shop.heart03Price = 3; shop.heart04Price = 8; shop.heart05Price = 20;
        shop.level02Price = 2; shop.level03Price = 5; shop.level04Price = 10; shop.level05Price = 20;
        shop.HealthUpgradeAmount = new float[] { 0.1f, 0.2f, 0.5f, 1, 2 };
        shop.HealthUpgradeMoney = new float[] { 0, 1, 3, 8, 20 };
        shop.defaultBlue = new Color(0, 0.5f, 1);
        shop.menuClosePosition = 1000;
        shop.menuOpenPosition = 680;
        shop.menuHealthPosition = 150;

        shop.moneyText = Label("Money", null, 360, 1220);

        shop.boxesButton = ButtonOf("Boxes", null, 360, 1100, "Boxes", shop.OpenOrCloseBoxesMenu, shop.SetPanelsPosition);
        shop.arrowBoxesAnimator = Ui("ArrowBoxes", shop.boxesButton.transform, 200, 0).AddComponent<Animator>();
        shop.boxesMenuImage = Ui("BoxesMenu", null, 360, 800, false);
        var boxes = shop.boxesMenuImage.transform;
        shop.box01selectButton = ButtonOf("Box01Select", boxes, -270, 0, "Select", () => shop.SelectBox(1));
        shop.box02buyButton = ButtonOf("Box02Buy", boxes, -90, 0, "Buy", () => shop.BuyBox(2));
        shop.box02selectButton = ButtonOf("Box02Select", boxes, -90, 0, "Select", () => shop.SelectBox(2));
        shop.box02PriceText = Label("Box02Price", boxes, -90, -60);
        shop.box03buyButton = ButtonOf("Box03Buy", boxes, 90, 0, "Buy", () => shop.BuyBox(3));
        shop.box03selectButton = ButtonOf("Box03Select", boxes, 90, 0, "Select", () => shop.SelectBox(3));
        shop.box03PriceText = Label("Box03Price", boxes, 90, -60);
        shop.box04buyButton = ButtonOf("Box04Buy", boxes, 270, 0, "Buy", () => shop.BuyBox(4));
        shop.box04selectButton = ButtonOf("Box04Select", boxes, 270, 0, "Select", () => shop.SelectBox(4));
        shop.box04PriceText = Label("Box04Price", boxes, 270, -60);
        foreach (var select in new[] { shop.box02selectButton, shop.box03selectButton, shop.box04selectButton })
            select.SetActive(false);

        shop.healthButton = ButtonOf("Health", null, 360, shop.menuClosePosition, "Health", shop.OpenOrCloseHealthMenu);
        shop.arrowHealthAnimator = Ui("ArrowHealth", shop.healthButton.transform, 200, 0).AddComponent<Animator>();
        shop.healthMenuImage = Ui("HealthMenu", null, 360, shop.menuClosePosition - shop.menuHealthPosition, false);
        var health = shop.healthMenuImage.transform;
        shop.heart02buyButton = ButtonOf("Heart02Buy", health, -270, 0, "Buy", () => shop.BuyHeart(2));
        shop.heart02PriceText = Label("Heart02Price", health, -270, -60);
        shop.heart03buyButton = ButtonOf("Heart03Buy", health, -90, 0, "Buy", () => shop.BuyHeart(3));
        shop.heart03PriceText = Label("Heart03Price", health, -90, -60);
        shop.heart03PreHeartNotBought = Label("Heart03PreHeartNotBought", health, -90, -90, "Buy heart 2 first");
        shop.heart04buyButton = ButtonOf("Heart04Buy", health, 90, 0, "Buy", () => shop.BuyHeart(4));
        shop.heart04PriceText = Label("Heart04Price", health, 90, -60);
        shop.heart04PreHeartNotBought = Label("Heart04PreHeartNotBought", health, 90, -90, "Buy heart 3 first");
        shop.heart05buyButton = ButtonOf("Heart05Buy", health, 270, 0, "Buy", () => shop.BuyHeart(5));
        shop.heart05PriceText = Label("Heart05Price", health, 270, -60);
        shop.heart05PreHeartNotBought = Label("Heart05PreHeartNotBought", health, 270, -90, "Buy heart 4 first");
        shop.healthBuyButton = ButtonOf("HealthBuy", health, 0, -160, "Upgrade", shop.BuyUpgradeHealth);
        shop.healthPriceText = Label("HealthPrice", health, 0, -220);
        shop.healthNextUpgradeAmount = Label("HealthNextUpgrade", health, 0, -250);

        var levels = Ui("Levels", null, 360, 200).transform;
        shop.level01SelectButton = ButtonOf("Level01Select", levels, -280, 0, "Level 1", () => shop.SelectLevel(1));
        shop.level02SelectButton = ButtonOf("Level02Select", levels, -140, 0, "Level 2", () => shop.SelectLevel(2));
        shop.level02buyButton = ButtonOf("Level02Buy", levels, -140, -60, "Buy", () => shop.BuyLevel(2));
        shop.level02PriceText = Label("Level02Price", levels, -140, -100);
        shop.level03SelectButton = ButtonOf("Level03Select", levels, 0, 0, "Level 3", () => shop.SelectLevel(3));
        shop.level03buyButton = ButtonOf("Level03Buy", levels, 0, -60, "Buy", () => shop.BuyLevel(3));
        shop.level03PriceText = Label("Level03Price", levels, 0, -100);
        shop.level04SelectButton = ButtonOf("Level04Select", levels, 140, 0, "Level 4", () => shop.SelectLevel(4));
        shop.level04buyButton = ButtonOf("Level04Buy", levels, 140, -60, "Buy", () => shop.BuyLevel(4));
        shop.level04PriceText = Label("Level04Price", levels, 140, -100);
        shop.level05SelectButton = ButtonOf("Level05Select", levels, 280, 0, "Level 5", () => shop.SelectLevel(5));
        shop.level05buyButton = ButtonOf("Level05Buy", levels, 280, -60, "Buy", () => shop.BuyLevel(5));
        shop.level05PriceText = Label("Level05Price", levels, 280, -100);

        ButtonOf("Play", null, 500, 40, "Play", shop.Play);
        ButtonOf("Back", null, 220, 40, "Back", shop.BackToMainMenu);
        shop.loadingScreen = Ui("LoadingScreen", null, 360, 640, false);
        shop.loadingScreen.AddComponent<Image>();
    }

    /// <summary>
    /// Face values and spawn rates (seconds; 0 = none) follow MoneySpawner's order, 5 cents to 75 dollars.
    /// The rates seldom meet, so two notes seldom reach the box or the fire in the same frame.
    /// </summary>
    static readonly string[] moneyNames = { "Cent5", "Cent10", "Cent50", "Cent75", "Dollar1", "Dollar2", "Dollar5", "Dollar10", "Dollar20", "Dollar30", "Dollar50", "Dollar75" };
    static readonly float[] moneyAmounts = { 0.05f, 0.1f, 0.5f, 0.75f, 1, 2, 5, 10, 20, 30, 50, 75 };
    static readonly float[][] spawnRates =
    {
        new float[] { 1.1f, 1.7f, 4.3f, 0, 0, 0, 0, 0, 0, 0, 0, 0 },
        new float[] { 0, 1.3f, 2.3f, 3.1f, 4.7f, 0, 0, 0, 0, 0, 0, 0 },
        new float[] { 0, 0, 1.9f, 2.9f, 3.7f, 4.3f, 6.1f, 0, 0, 0, 0, 0 },
        new float[] { 0, 0, 0, 0, 2.1f, 2.9f, 3.7f, 5.3f, 7.9f, 0, 0, 0 },
        new float[] { 0, 0, 0, 0, 0, 0, 1.9f, 2.9f, 3.7f, 5.9f, 7.3f, 9.7f },
    };

    static void Game()
    {
        CameraObject();
        var light = new GameObject("Light");
        light.AddComponent<Renderer>();
        light.AddComponent<ColorManager>().colors = new[] { Color.white, new Color(1, 1, 0), new Color(1, 0.5f, 0), Color.red, new Color(0.5f, 0, 1) };

        var managerObject = new GameObject("GameManager");
        managerObject.tag = "GameManager";
        var manager = managerObject.AddComponent<GameManager>();
        manager.currentHealth = new float[5];
        manager.hearts = Enumerable.Range(1, 5).Select(i => Ui("Heart" + i, null, 40 + 60 * i, 1220).AddComponent<Image>()).ToArray();
        foreach (var heart in manager.hearts)
            heart.color = new Color(1, 1, 1, 0);
        manager.moneyText = Label("Money", null, 600, 1220);
        manager.boxParent = Place(new GameObject("BoxParent"), null, 0, -4);
        manager.box01 = BoxPrefab("Box01");
        manager.box02 = BoxPrefab("Box02");
        manager.box03 = BoxPrefab("Box03");
        manager.box04 = BoxPrefab("Box04");
        manager.GameOverMenuPanel = Ui("GameOverPanel", null, 360, 640, false);
        var panel = manager.GameOverMenuPanel.transform;
        manager.overallMoneyText = Label("OverallMoney", panel, 0, 120);
        manager.addedMoneyText = Label("AddedMoney", panel, 0, 60);
        ButtonOf("MainMenu", panel, 0, -40, "Main menu", manager.LoadMainMenu);
        ButtonOf("Shop", panel, 0, -120, "Shop", manager.LoadShop);
        ButtonOf("Restart", panel, 0, -200, "Restart", manager.restartLevel);
        manager.loadingScreen = Ui("LoadingScreen", null, 360, 640, false);
        manager.loadingScreen.AddComponent<Image>();
        manager.ad = Ui("Ad", null, 360, 100, false);
        manager.ad.AddComponent<Image>();

        var spawnerObject = Place(new GameObject("MoneySpawner"), null, 0, 8);
        spawnerObject.transform.localScale = new Vector3(6.6f, 1, 1);
        var spawner = spawnerObject.AddComponent<MoneySpawner>();
        var prefabs = moneyNames.Select((name, i) => MoneyPrefab(name, moneyAmounts[i])).ToArray();
        spawner.cent5 = prefabs[0]; spawner.cent10 = prefabs[1]; spawner.cent50 = prefabs[2]; spawner.cent75 = prefabs[3];
        spawner.dollar1 = prefabs[4]; spawner.dollar2 = prefabs[5]; spawner.dollar5 = prefabs[6]; spawner.dollar10 = prefabs[7];
        spawner.dollar20 = prefabs[8]; spawner.dollar30 = prefabs[9]; spawner.dollar50 = prefabs[10]; spawner.dollar75 = prefabs[11];
        spawner.level01MoneyTypesSpawnRate = spawnRates[0];
        spawner.level02MoneyTypesSpawnRate = spawnRates[1];
        spawner.level03MoneyTypesSpawnRate = spawnRates[2];
        spawner.level04MoneyTypesSpawnRate = spawnRates[3];
        spawner.level05MoneyTypesSpawnRate = spawnRates[4];

        Box("Fire", 0, -8, 0, 20, 1, true).AddComponent<FireBrain>().gameManager = manager;

        // The background sits behind the play area (z 10), away from the box and the fire.
        for (int layer = 1; layer <= 3; layer++)
        {
            var blur = Box("BlurDollar", 2 * layer - 4, 10 * layer, 10, 1, 1, false);
            blur.tag = "blurMoneyLevel" + layer;
            blur.AddComponent<BlurDollarMovementInGame>().fallSpeed = layer;
        }
        var blurSpawner = Box("SpawnerBlurMoney", 0, -12, 10, 20, 1, true);
        blurSpawner.AddComponent<SpawnerBlurMoney>();
        blurSpawner.AddComponent<Rigidbody>();

        var fps = Ui("FPS", null, 60, 40);
        fps.AddComponent<FPSDisplay>().fpsText = fps.AddComponent<Text>();
        fps.GetComponent<Text>().text = "FPS";
    }

    static GameObject BoxPrefab(string name)
    {
        var box = Engine.Prefab(Box(name, 0, 0, 0, 3, 1, true));
        box.AddComponent<BoxBrain>();
        box.AddComponent<AudioSource>();
        return box;
    }

    /// <summary>A parent that moves and holds the amount, with a child collider tagged money.</summary>
    static GameObject MoneyPrefab(string name, float amount)
    {
        var money = Engine.Prefab(new GameObject(name));
        var movement = money.AddComponent<MoneyMovement>();
        movement.fallSpeed = 3;
        movement.moneyAmount = amount;
        money.AddComponent<Rigidbody>();
        var note = Box("Note", 0, 0, 0, 0.5f, 0.5f, false);
        note.tag = "money";
        note.transform.parent = money.transform;
        return money;
    }
}
