using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes "menu" and "game" in code, each object with only the components and fields
/// that the scripts use, set as a scene's inspector would. Art is a blank placeholder sprite.
/// </summary>
static class Scenes
{
    public static void Menu()
    {
        MenuManager menu = Make("menuManager", 0, 0).AddComponent<MenuManager>();
        // panelLoad starts hidden and has no parent, so it lies at the world origin.
        menu.panelLoad = Make("panelLoad", 0, 0, null, false);
        Lang(Make("title", 0, 4), "Выживи на острове", "島で生き残れ", "在岛上生存", "Survive the island");
        Game.Click(Make("btnPlay", 0, 0), menu.Play);
        Game.Click(Make("btnUrl", 0, -2), () => menu.OpenURL("https://example.com/"));
    }

    /// <summary>
    /// The island lies along x on ground with its top at y = 0: the castaway starts at 0, the
    /// raft's shore is to the left, the crash zone across the water beyond it, and the rest of
    /// the island to the right.
    /// </summary>
    public static void Island()
    {
        // HUD items are children of this canvas at the origin, so their coordinates are a screen
        // layout in world units.
        Transform hud = Make("canvas", 0, 0).transform;
        GameObject camera = Make("Camera", 0, 3.5f);
        // Make always gives z = 0, so the camera's z of -10 has to be set afterwards.
        camera.transform.position = new Vector3(0, 3.5f, -10);

        // Centred at y 1.5 with a box 3 high, the castaway spans y 0 to 3, feet on the ground's
        // top.
        GameObject player = Make("player", 0, 1.5f);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 3, false);
        PlayerController pc = player.AddComponent<PlayerController>();
        Inventory inv = player.AddComponent<Inventory>();
        pc.sr = Art(player, "walk0");
        // AddComponent gives animWalk an empty list, so AddRange works; the first walk frame is
        // the renderer's own walk0 sprite.
        pc.animWalk.AddRange(new[] { pc.sr.sprite, new Sprite("walk1"), new Sprite("walk2"), new Sprite("walk3") });
        pc.playerJumpForce = 8;
        pc.inventory = inv;
        // pickPivot sits 0.3 above the player's centre, at world (0, 1.8), and the hidden
        // pickAnimPoint 0.6 to its right, at (0.6, 1.8).
        pc.pickAnimPoint = Make("pickAnimPoint", 0.6f, 0, Make("pickPivot", 0, 0.3f, player.transform).transform, false);
        Art(pc.pickAnimPoint, "pick");

        Snd snd = Make("snd", 0, 0).AddComponent<Snd>();
        snd.playerHit = Make("hitSound", 0, 0, snd.transform).AddComponent<AudioSource>();
        snd.playerLose = Make("loseSound", 0, 0, snd.transform).AddComponent<AudioSource>();
        snd.playerCollect = Make("collectSound", 0, 0, snd.transform).AddComponent<AudioSource>();

        MsgController messages = Make("messages", 0, 0).AddComponent<MsgController>();
        messages.msgPanel = Make("msgPanel", 0, 4, hud, false);
        messages.msgPanelImage = messages.msgPanel.AddComponent<Image>();
        messages.msgText = Make("msgText", 0, 0, messages.msgPanel.transform).AddComponent<Text>();

        pc.barHP = Make("barHP", -8, 9, hud).AddComponent<Image>();
        pc.barFood = Make("barFood", -8, 8, hud).AddComponent<Image>();
        inv.pc = pc;
        inv.invWood = Make("invWood", -4, 9, hud, false);
        inv.invWoodNum = Make("invWoodNum", 0, -0.5f, inv.invWood.transform).AddComponent<Text>();
        inv.invCoal = Make("invCoal", -3, 9, hud, false);
        inv.invCoalNum = Make("invCoalNum", 0, -0.5f, inv.invCoal.transform).AddComponent<Text>();
        inv.invRope = Make("invRope", -2, 9, hud, false);
        inv.invKotelok = Make("invKotelok", -1, 9, hud, false);
        // Click returns the button so it can also be stored in Inventory's field.
        inv.btnPick = Game.Click(Make("btnPick", 7, -7, hud, false), pc.BtnAttack);
        inv.btnPistol = Game.Click(Make("btnPistol", 5, -7, hud, false), pc.BtnPistol);
        // A Hold button's action gets true on "hold" and false on "release".
        Game.Hold(Make("btnLeft", -8, -7, hud), pc.SetBtnLeft);
        Game.Hold(Make("btnRight", -6, -7, hud), pc.SetBtnRight);
        Game.Hold(Make("btnJump", 9, -7, hud), pc.SetBtnJump);
        Make("snakeFader", 0, 0, hud).AddComponent<Image>().color = new Color(1, 0, 0, 0);

        pc.losePanel = Make("losePanel", 0, 0, hud, false);
        pc.winFader = Make("winFader", 0, 0, hud, false).AddComponent<Image>();
        pc.winPanel1 = Make("winPanel1", 0, 3, hud, false);
        pc.winPanel2 = Make("winPanel2", 0, 1, hud, false);
        pc.winPanel3 = Make("winPanel3", 0, -2, hud, false);
        pc.winMan1 = Make("winMan1", -2, -4, hud, false);
        pc.winMan2 = Make("winMan2", 0, -4, hud, false);
        pc.winMan3 = Make("winMan3", 2, -4, hud, false);
        // Each panel gets its own btnReload and btnMenu, hidden with the panel; Game.Press takes
        // the first active button of a name, so the losePanel's pair wins if both panels show.
        foreach (GameObject panel in new[] { pc.losePanel, pc.winPanel3 })
        {
            Game.Click(Make("btnReload", -2, 0, panel.transform), pc.SceneReload);
            Game.Click(Make("btnMenu", 2, 0, panel.transform), pc.SceneMenu);
        }

        // ground spans x -6.5 to 70 with top 0; groundCrash spans -55 to -18.5, leaving water
        // between -18.5 and -6.5; seabed lies under both with top -1; caveGround spans 20 to 40
        // with top -20.
        Ground("ground", -6.5f, 70, 0);
        Ground("groundCrash", -55, -18.5f, 0);
        Ground("seabed", -55, 70, -1);
        Ground("caveGround", 20, 40, -20);

        // Left of the start: four logs on the way to the raft's shore.
        Item("wood1", ItemType.WOOD, -1.5f);
        Item("wood2", ItemType.WOOD, -2);
        Item("wood3", ItemType.WOOD, -2.5f);
        Item("wood4", ItemType.WOOD, -3);
        // cameraSpot covers x -5.5 to -4.5, and raftPlace next to it covers -6.5 to -4.5.
        MoveCameraBySide side = Trigger("cameraSpot", -5, 1).AddComponent<MoveCameraBySide>();
        side.offset = new Vector3(-10, 0, 0);
        RaftController raftPlace = Trigger("raftPlace", -5.5f, 2).AddComponent<RaftController>();
        raftPlace.inv = inv;
        raftPlace.msgRecRaft = Make("msgRecRaft", 0, 2.5f, raftPlace.transform, false);
        raftPlace.btnCreateRaft = Game.Click(Make("btnCreateRaft", 3, -5, hud, false), raftPlace.CreateRaft);
        // The hidden raft's 3 by 0.5 box spans x -9.5 to -6.5 and y -0.5 to 0, so its deck is
        // flush with the ground's top and meets its left edge; layer 8 is the ground's layer.
        raftPlace.raft = Make("raft", -8, -0.25f, null, false);
        raftPlace.raft.layer = 8;
        Box(raftPlace.raft, 3, 0.5f, false);
        Raft raft = raftPlace.raft.AddComponent<Raft>();
        raft.player = player.transform;
        // raftTrigger lands at world (-8, 1), its 1 by 2 box spanning y 0 to 2 just above the
        // deck.
        GameObject raftTrigger = Make("raftTrigger", 0, 1.25f, raft.transform);
        Box(raftTrigger, 1, 2, true);
        raftTrigger.AddComponent<RaftTrigger>().raft = raft;

        // Across the water: the crash zone with the pistol, and the shore where the ship passes.
        Make("planeCrash", -25, 1);
        Item("pistol", ItemType.PISTOL, -24);
        // pistolZone spans x -53 to -37 and the ship -53 to -39, both over groundCrash.
        Trigger("pistolZone", -45, 16).AddComponent<PistolZone>().playerController = pc;
        Trigger("ship", -46, 14).AddComponent<Ship>().pc = pc;

        // Right of the start: the fire place, food, materials and tools, the box, the cave, the
        // area message and the snake.
        GameObject hint = Make("hint", 1.5f, 5);
        Lang(hint, "Иди стрелками, прыгай кнопкой вверх", "矢印で歩き、上ボタンでジャンプ", "用箭头走路，用上键跳跃", "Walk with the arrows, jump with the up button");
        // hint and hintArrow become the DestroyOnEnter targets; the spot spans x 1 to 2 beneath
        // them.
        Trigger("tutorialSpot", 1.5f, 1).AddComponent<DestroyOnEnter>().go = new[] { hint, Make("hintArrow", 1.5f, 4) };
        BonfireController fire = Trigger("firePlace", 4, 2).AddComponent<BonfireController>();
        fire.inv = inv;
        fire.pc = pc;
        // firePlace sits at y 1.5, so children at local y -1 land at world y 0.5 and the recipe
        // messages at local 2.5 at world 4.
        fire.goNoCampfire = Make("noCampfire", 0, -1, fire.transform);
        fire.goCampfire = Make("campfire", 0, -1, fire.transform, false);
        fire.goNoKotel = Make("noKotel", 0, 0, fire.transform, false);
        fire.goKotel = Make("kotel", 0, 0, fire.transform, false);
        fire.msgRecCampfire = Make("msgRecCampfire", 0, 2.5f, fire.transform, false);
        fire.msgRecKotel = Make("msgRecKotel", 0, 2.5f, fire.transform, false);
        // These three buttons, btnCreateRaft and both btnEnter share the HUD spot (3, -5) and
        // start hidden.
        fire.btnCreateCampfire = Game.Click(Make("btnCreateCampfire", 3, -5, hud, false), fire.CreateCampfire);
        fire.btnCreateKotel = Game.Click(Make("btnCreateKotel", 3, -5, hud, false), fire.CreateKotel);
        fire.btnEat = Game.Click(Make("btnEat", 3, -5, hud, false), fire.Eat);

        Item("banana", ItemType.BANANA, 6.5f);
        Item("coal1", ItemType.COAL, 8);
        Item("coal2", ItemType.COAL, 8.5f);
        Item("wood5", ItemType.WOOD, 9.5f);
        Item("wood6", ItemType.WOOD, 10);
        Item("pot", ItemType.KOTEL, 11.5f);
        Item("rope", ItemType.ROPE, 13);
        Item("pick", ItemType.PICK, 15);
        // The 1 by 1 box centred at y 0.5 rests on the ground, on layer 9.
        GameObject box = Make("box", 18, 0.5f);
        box.layer = 9;
        box.AddComponent<Rigidbody2D>();
        Box(box, 1, 1, false);
        Art(box, "box");
        ItemBox itemBox = box.AddComponent<ItemBox>();
        itemBox.spriteDie = new Sprite("boxBroken");
        // Item builds the coconut as a scene object inside the box; it then gets a body, a solid
        // collider, and is hidden, staying in the scene as ItemBox's prefab.
        itemBox.prefab = Item("coconut", ItemType.COCOA, 18);
        itemBox.prefab.AddComponent<Rigidbody2D>();
        itemBox.prefab.GetComponent<Collider2D>().isTrigger = false;
        itemBox.prefab.SetActive(false);

        // The cave at 24 leads down to a hall under the island, whose far end leads back up.
        GameObject waitPanel = Make("waitPanel", 0, 0, hud, false);
        // The cave at 24 leads to (22, -18.5), where a castaway 3 high has his feet on
        // caveGround's top at -20; caveExit at 38 leads back to (27, 1.5) on the surface. Both
        // buttons are named btnEnter, so if both showed, Press would use the cave's.
        Cave("cave", 24, 1.5f, Make("cavePoint", 22, -18.5f), waitPanel, hud);
        Cave("caveExit", 38, -18.5f, Make("caveExitPoint", 27, 1.5f), waitPanel, hud);

        GameObject msgSpot = Trigger("msgSpot", 29, 2);
        // MsgTrigger and MsgTriggerLocalization share this spot, which covers x 28 to 30.
        msgSpot.AddComponent<MsgTrigger>().time = 10;
        MsgTriggerLocalization words = msgSpot.AddComponent<MsgTriggerLocalization>();
        words.Russia = "Впереди что-то шуршит в траве.";
        words.Janap = "前の草むらで何かが動いている。";
        words.China = "前面的草丛里有东西在动。";
        words.English = "Something rustles in the grass ahead.";

        // The 2 by 0.5 box centred at y 0.25 puts the snake on the ground's top.
        GameObject snake = Make("snake", 42, 0.25f);
        snake.AddComponent<Rigidbody2D>();
        Box(snake, 2, 0.5f, false);
        Art(snake, "snake0");
        snake.AddComponent<AudioSource>();
        snake.AddComponent<SnakeAnim>().anim.AddRange(new[] { new Sprite("snake0"), new Sprite("snake1") });

        CameraFollow follow = camera.AddComponent<CameraFollow>();
        follow.target = player.transform;
        follow.followSpeed = 2;
        follow.freezyDistance = 1;
        follow.yOffset = 2;
        for (int k = 0; k < 2; k++)
        {
            // k = 0 and 1 give clouds at x -10 and 15, y 9.
            Clouds cloud = Make("cloud" + (k + 1), k * 25 - 10, 9).AddComponent<Clouds>();
            cloud.startX = -50;
            cloud.endX = 70;
            cloud.speed = 0.5f;
        }
        WaterAnim water = Make("water", 0, -1.5f).AddComponent<WaterAnim>();
        water.speed = 1;
        water.size = 0.2f;
        water.cam = camera.transform;
        for (int k = 0; k < 3; k++)
        {
            // Waves at local x -6, 0 and 6, at the water's y of -1.5.
            water.waves.Add(Make("wave" + (k + 1), k * 6 - 6, 0, water.transform).transform);
        }
        WeatherController weather = Make("weather", 0, 0).AddComponent<WeatherController>();
        weather.delayTime = 20;
        // As a child of the camera at local (0, 6), the rain sits at world (0, 9.5, -10) and moves
        // with it.
        weather.rainGO = Make("rain", 0, 6, camera.transform, false);
        weather.waterAnim = water;
    }

    /// <summary>
    /// parent is set while the object is still at the origin; since the parent setter keeps the
    /// world position, the later localPosition makes x and y relative to the parent, or world
    /// coordinates when parent is null.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static void Box(GameObject go, float width, float height, bool isTrigger)
    {
        // width and height are the full extent, centred on the object.
        Collider2D box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
    }

    /// <summary>
    /// A spot the castaway walks into, as tall as he is.
    /// </summary>
    static GameObject Trigger(string name, float x, float width)
    {
        // y 1.5 with height 3 covers 0 to 3, the castaway's height; a width of 2 at x 4 covers 3
        // to 5.
        GameObject spot = Make(name, x, 1.5f);
        Box(spot, width, 3, true);
        return spot;
    }

    static SpriteRenderer Art(GameObject go, string sprite)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite(sprite);
        return renderer;
    }

    static void Ground(string name, float left, float right, float top)
    {
        // Centred on the midpoint, with y at top - 0.5 and height 1, the upper edge lands on top:
        // caveGround (20, 40, -20) gives centre (30, -20.5) and a 20 by 1 box spanning y -21 to
        // -20.
        GameObject ground = Make(name, (left + right) / 2, top - 0.5f);
        ground.layer = 8;
        Box(ground, right - left, 1, false);
    }

    static GameObject Item(string name, ItemType type, float x)
    {
        // A 0.5 trigger box centred at y 0.25 lies on the ground from 0 to 0.5.
        GameObject item = Make(name, x, 0.25f);
        Box(item, 0.5f, 0.5f, true);
        item.AddComponent<Item>().itemType = type;
        return item;
    }

    static void Cave(string name, float x, float y, GameObject point, GameObject waitPanel, Transform hud)
    {
        // The spot takes the given y instead of Trigger's 1.5, so the exit can stand in the hall
        // at -18.5; its box is 2 by 3.
        GameObject spot = Make(name, x, y);
        Box(spot, 2, 3, true);
        CaveEnter cave = spot.AddComponent<CaveEnter>();
        cave.moveToPoint = point.transform;
        cave.waitPanel = waitPanel;
        cave.btnEnter = Game.Click(Make("btnEnter", 3, -5, hud, false), cave.EnterTo);
    }

    static void Lang(GameObject go, string russia, string janap, string china, string english)
    {
        // Gives the object a Text and a LangTXT holding the four strings.
        go.AddComponent<Text>();
        LangTXT lang = go.AddComponent<LangTXT>();
        lang.Russia = russia;
        lang.Janap = janap;
        lang.China = china;
        lang.English = english;
    }
}
