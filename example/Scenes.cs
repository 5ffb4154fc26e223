// The example host's scenes: "menu" and "game", built in code with the game's own classes and
// their fields wired as the engine's scene files would hold them. Objects are named so that the
// host's commands can reach them.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Builds the menu scene. The shop starts with 1500 money, and the tests count every charge
    /// from that figure.
    /// </summary>
    public static void Menu()
    {
        MagazinController shop = Make("MagazinController").AddComponent<MagazinController>();
        shop.startMoney = 1500;
        // Index i is the bus number. Bus0 costs 0, and each bus's fare and colour price sit at the
        // same index.
        int[] prices = { 0, 1000, 2500 }, fares = { 50, 80, 120 }, colorPrices = { 100, 150, 200 };
        shop.purchases = Enumerable.Range(0, 3).Select(i => new Purchase
        {
            price = prices[i],
            ridePrice = fares[i],
            colorPrice = colorPrices[i],
            colors = Enumerable.Range(0, 3).Select(c => new Material { name = "Bus" + i + "_color" + c }).ToArray(),
            shopColors = new[] { new Color(1, 1, 1), new Color(1, 0, 0), new Color(0, 0, 1) }
        }).ToArray();

        GameObject menu = Make("Menu");
        GameObject magazin = Make("Magazin");
        // The shop panel starts hidden, so GameObject.Find gives null for it until Shop is
        // clicked.
        magazin.SetActive(false);
        MakeButton("Shop", menu, () => { menu.SetActive(false); magazin.SetActive(true); });
        shop.panelMenu = menu;
        shop.panelMagazin = magazin;
        shop.textMoney = Make("Money", magazin).AddComponent<Text>();
        shop.panelBuy = Make("PanelBuy", magazin);
        shop.textPrice = Make("Price", shop.panelBuy).AddComponent<Text>();
        MakeButton("Buy", shop.panelBuy, shop.BuyBus);
        shop.btnPlay = MakeButton("Play", magazin, shop.Play).gameObject;
        MakeButton("Next", magazin, shop.Next);
        MakeButton("Prev", magazin, shop.Prev);
        MakeButton("Back", magazin, shop.Back);
        shop.colors = new Image[3];
        shop.colorTexts = new Text[3];
        for (int c = 0; c < shop.colors.Length; c++)
        {
            // Copied into the loop so that each lambda keeps its own index. A for loop variable is
            // shared by all its iterations, so without this every button would call
            // SelectColor(3).
            int color = c;
            GameObject button = MakeButton("Color" + c, magazin, () => shop.SelectColor(color)).gameObject;
            shop.colors[c] = button.AddComponent<Image>();
            shop.colorTexts[c] = button.AddComponent<Text>();
        }

        GameObject playerCar = Make("PlayerCar");
        shop.playerCar = playerCar.AddComponent<PlayerCar>();
        // The player car and the shop share one array of models, so both index the same three
        // objects.
        shop.playerCar.busModels = shop.objBus = BusModels(playerCar);

        BusMagazin item = Make("BusMagazin").AddComponent<BusMagazin>();
        item.myType = TypeBas.Bus1;
        item.price = 700;
        Make("GBNHZshow").AddComponent<GBNHZshow>();
        MusicPanel music = Make("MusicPanel").AddComponent<MusicPanel>();
        GameObject musicBox = Make("MusicBox");
        // Adding a RectTransform replaces the Transform, so musicbox is the object's own transform
        // and moving it moves the object.
        music.musicbox = musicBox.AddComponent<RectTransform>();
        music.button = MakeButton("Music", musicBox, music.Movedown);
        Make("MyAdsController").AddComponent<MyAdsController>();
    }

    /// <summary>
    /// Builds the game scene. The bus is tagged Player and starts at the origin.
    /// </summary>
    public static void Game()
    {
        GameObject bus = Make("Bus");
        bus.tag = "Player";
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<RCCCarControllerV2>();
        bus.AddComponent<BusController>().busModels = BusModels(bus);
        GameObject arrow = Make("Arrow", bus, 0, 0);
        arrow.AddComponent<Arrow>();

        LavelPointsBihaviour points = Make("LavelPointsBihaviour").AddComponent<LavelPointsBihaviour>();
        MarkersBihaviour markers = Make("MarkersBihaviour").AddComponent<MarkersBihaviour>();
        points.tPlayerCar = markers.tPlayer = bus.transform;
        points.markBih = markers;
        points.objPanelLevels = Make("Levels");
        // There are nine levels. Every per-level array must have this same length, because one
        // index i fills all of them.
        points.tPoints = new Transform[9];
        markers.markers = new Transform[9];
        points.LVLStation = new GameObject[9];
        points.startStations = new BasSttnBih[9];
        points.buttonsLavel = new Button[9];
        points.imagesLavels = new Image[9];
        for (int i = 0; i < points.tPoints.Length; i++)
        {
            int level = i;
            // Levels lie 1000 units apart along x, so level 8 starts at (8000, 0, 0).
            float x = i * 1000;
            points.tPoints[i] = Make("Start" + i, null, x, 0).transform;
            GameObject route = Make("Route" + i);
            // Routes and stations start hidden, and only the chosen level's pair is meant to
            // appear.
            route.SetActive(false);
            markers.markers[i] = route.transform;
            GameObject stations = Make("Stations" + i);
            stations.SetActive(false);
            points.LVLStation[i] = stations;
            points.startStations[i] = Make("Stop" + i + "_0", stations, x, 0).AddComponent<BasSttnBih>();
            points.startStations[i].levelTime = 60;
            MarkerBihaviour previous = null;
            for (int j = 0; j < 3; j++)
            {
                // The three markers of a route lie at z = 100, 200 and 300, at the level's x.
                GameObject marker = Make("M" + i + "_" + j, route, x, 100 * (j + 1));
                marker.AddComponent<LineRenderer>();
                MarkerBihaviour markerBih = marker.AddComponent<MarkerBihaviour>();
                // Each marker is chained to the one after it, and the last marker's tNext stays
                // null.
                if (previous != null) previous.tNext = marker.transform;
                previous = markerBih;
                // The first marker has no stop. Markers 1 and 2 are stations, and only marker 2's
                // stop is the last one.
                if (j == 0) continue;
                markerBih.flagStation = true;
                BasSttnBih stop = Make("Stop" + i + "_" + j, stations, x, 100 * (j + 1)).AddComponent<BasSttnBih>();
                stop.marker = markerBih;
                stop.lastStation = j == 2;
            }
            points.buttonsLavel[i] = MakeButton("Level" + i, points.objPanelLevels, () => points.ChoiceButton(level));
            points.buttonsLavel[i].interactable = false;
            points.imagesLavels[i] = Make("Lock" + i, points.buttonsLavel[i].gameObject).AddComponent<Image>();
        }

        points.imageCurtain = Make("Curtain").AddComponent<Image>();
        // Fully transparent black, so the curtain starts invisible.
        points.imageCurtain.color = new Color(0, 0, 0, 0);
        GameObject hud = Make("HUD");
        points.objGameElements = new[] { hud, arrow, markers.gameObject };
        LavelTimerBihaviur timer = Make("LavelTimerBihaviur").AddComponent<LavelTimerBihaviur>();
        timer.timeImage = Make("TimeImage", hud).AddComponent<Image>();
        Make("GameController").AddComponent<GameController>().textMoney = Make("GameMoney", hud).AddComponent<Text>();
        MakeButton("LevelsButton", hud, points.PanelOn);

        gGame game = Make("gGame").AddComponent<gGame>();
        game.panelWin = Make("Win");
        game.panelWin.SetActive(false);
        MakeButton("NextLevel", game.panelWin, () => { game.panelWin.SetActive(false); LavelPointsBihaviour.levelToLoad = points.iterator; points.PanelOn(); });
        game.panelLose = Make("Lose");
        game.panelLose.SetActive(false);
        MakeButton("Revive", game.panelLose, () => { game.panelLose.SetActive(false); timer.Resurrection(); });
        IndicatorBihaviour indicator = Make("IndicatorBihaviour").AddComponent<IndicatorBihaviour>();
        indicator.text = Make("Indicator").AddComponent<Text>();
        indicator.text.text = "!";
        indicator.text.enabled = false;

        // Traffic: a ring of waypoints, WP0 within 7 units of Start0.
        float[,] ring = { { 0, 5 }, { 40, 5 }, { 80, 40 }, { 80, 80 }, { 40, 110 }, { 0, 80 } };
        WP[] wps = new WP[6];
        for (int i = 0; i < wps.Length; i++)
        {
            // Ring entries are x and z. WP0 sits at (0, 0, 5), 5 units from Start0.
            GameObject wp = Make("WP" + i, null, ring[i, 0], ring[i, 1]);
            wp.tag = "NewWP";
            wp.AddComponent<MeshRenderer>();
            wp.AddComponent<Point>();
            wps[i] = wp.AddComponent<WP>();
        }
        for (int i = 0; i < wps.Length; i++)
            wps[i].next_wps = new[] { wps[(i + 1) % wps.Length].transform };
        GameObject car = Make("Car");
        car.tag = "car";
        car.AddComponent<Car>();
        car.AddComponent<NavMeshAgent>();
        car.AddComponent<Collider>();
        // Taken off the scene list so that Find and FindGameObjectsWithTag never return it. Only
        // copies made from it appear in the scene.
        Engine.objects.Remove(car);
        CreateBotsOnWP bots = Make("CreateBotsOnWP").AddComponent<CreateBotsOnWP>();
        bots.k = 2;
        bots.cars = new[] { car };

        PLeft pedal = Make("PLeft").AddComponent<PLeft>();
        pedal.ButtonSize = 0.2f;
        pedal.BottomPadding = 0.05f;
        pedal.buttonTexture = new Texture2D();
    }

    /// <summary>
    /// The position is set after parenting, so x and z are world coordinates. y is always 0.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float z = 0)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null) gameObject.transform.parent = parent.transform;
        gameObject.transform.position = new Vector3(x, 0, z);
        return gameObject;
    }

    static Button MakeButton(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Makes three models, Bus0 to Bus2, under the parent. Their index matches the purchases index.
    /// </summary>
    static GameObject[] BusModels(GameObject parent)
    {
        return Enumerable.Range(0, 3).Select(i =>
        {
            GameObject model = Make("Bus" + i, parent);
            model.AddComponent<MeshRenderer>();
            return model;
        }).ToArray();
    }
}
