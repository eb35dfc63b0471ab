// The game's scene, built in code the way Unity loads one: every object and component is made and
// every Inspector field set first, objects that start hidden are left inactive, and only then do
// the active ones wake (Engine.EndScene). Art and sounds are placeholders: sprites by name, named
// AudioClips.
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// The tag is set before parenting, and the position is local, so x and y are offsets from the
    /// parent. An object made with active false stays inactive, and none of these objects wake
    /// until EndScene runs after Build.
    /// </summary>
    static GameObject O(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }
    /// <summary>
    /// Shorthand for AddComponent; the new() constraint limits it to component types with a public
    /// parameterless constructor.
    /// </summary>
    static T C<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }
    /// <summary>
    /// The object's name doubles as its sprite name, so Sprite("Start_Btn", ...) shows the sprite
    /// Start_Btn.
    /// </summary>
    static tk2dSprite Sprite(string name, GameObject parent, float x = 0, float y = 0, bool active = true, string tag = null)
    {
        var s = C<tk2dSprite>(O(name, parent, x, y, active, tag));
        s.SetSprite(name);
        return s;
    }
    static tk2dTextMesh Text(string name, GameObject parent, float x = 0, float y = 0, bool active = true, string tag = null)
    {
        return C<tk2dTextMesh>(O(name, parent, x, y, active, tag));
    }
    static tk2dClippedSprite Clipped(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        var s = C<tk2dClippedSprite>(O(name, parent, x, y, active));
        s.SetSprite(name);
        return s;
    }
    /// <summary>
    /// Depth is always 1, so only width and height vary between callers.
    /// </summary>
    static BoxCollider Box(GameObject go, float w, float h, bool trigger)
    {
        var b = C<BoxCollider>(go);
        b.size = new Vector3(w, h, 1);
        b.isTrigger = trigger;
        return b;
    }
    static AudioClip Sound(string name) { return new AudioClip(name); }
    /// <summary>
    /// Pairs a script with the ManagerAll state numbers it is listed under; the params array is
    /// stored as given.
    /// </summary>
    static ManagerAll.KeyScript Key(MonoBehaviour script, params int[] states)
    {
        return new ManagerAll.KeyScript { script = script, states = states };
    }

    public static void Build()
    {
        // One clip object is shared by every menu script that plays the select sound.
        AudioClip select = Sound("select");

        // The camera, with the ground under the player, the cleaner behind and the baffle ahead.
        GameObject cam = O("MainCamera", null, 0, 0, true, "MainCamera");
        // Set in world space after O, which only sets x and y. The camera has no parent, so this
        // places it at z -10.
        cam.transform.position = new Vector3(0, 0, -10);
        C<Camera>(cam);
        CameraCrol cameraCrol = C<CameraCrol>(cam);
        // Ground, Cleaner and Baffle are children of the camera, so they keep their offsets from
        // it as it moves. Ground is tagged earth and is a solid 60 by 1 box.
        GameObject ground = O("Ground", cam, 0, -1.1f, true, "earth");
        Box(ground, 60, 1, false);
        GameObject cleaner = O("Cleaner", cam, -12, 0);
        // Cleaner is a 1 by 20 trigger 12 units behind the camera. Its Rigidbody is kinematic, so
        // physics does not move it; it follows the camera as a child.
        Box(cleaner, 1, 20, true);
        C<Rigidbody>(cleaner).isKinematic = true;
        // Baffle has no collider; in this scene only its transform is used, through
        // MainSceneManager.baffle.
        GameObject baffle = O("Baffle", cam, 12, 0);

        // The logo, then the title.
        GameObject logo = O("Logo");
        // Title is created inactive and handed to ICON together with the logo sprite. Everything
        // under Title stays asleep until it is activated.
        ICON icon = C<ICON>(logo);
        icon.icon1 = Sprite("icon1", logo).gameObject;
        GameObject title = O("Title", null, 0, 0, false);
        icon.title = title;

        // The five title scripts share one object under Title, so they wake together when Title is
        // activated. Its x of 11.36 is the same offset ShopPage uses.
        GameObject manager = O("TitleManager", title, 11.36f, 0);
        BtnCrol btn = C<BtnCrol>(manager);
        DataCrol data = C<DataCrol>(manager);
        TitleDataCrol titleData = C<TitleDataCrol>(manager);
        TitleCrol titleCrol = C<TitleCrol>(manager);
        TimeSystem time = C<TimeSystem>(manager);

        // Page 1 (the title) and page 2 (the shop) side by side, slid by Title_Right/Title_Left.
        GameObject pages = O("TitlePage", title);
        // BtnCrol is given TitlePage, the parent of both pages, rather than either page.
        btn.title = pages;
        GameObject startBg = O("StartBG", pages, 0, 0, true, "tempstart");
        startBG start = C<startBG>(startBg);
        tk2dSprite startButton = Sprite("Start_Btn", startBg, 0, -2);
        Box(startButton.gameObject, 2, 1, false);
        start.startbutton = startButton.gameObject;
        start.selectAudio = select;
        btn.start_Btn = startButton.gameObject;
        titleCrol.title = Sprite("TitleLogo", startBg, 0, 2).gameObject;
        titleCrol.levelFont = Text("PlayerLevel", startBg, -5, 3);
        titleCrol.expClipedSprite = Clipped("ExpBar", startBg, -4, 3);
        titleCrol.animChick = C<tk2dSpriteAnimator>(O("Chick", startBg, -3, -1));
        titleCrol.TitleMusic = Sound("TitleMusic");
        // Twelve badges sit in a row 0.8 apart: Achieve1 at x -5 and Achieve12 at -5 + 11 * 0.8 =
        // 3.8. Each gets a 0.7 box collider that starts disabled.
        titleCrol.achieveSprite = new tk2dSprite[12];
        for (int i = 0; i < 12; i++)
        {
            titleCrol.achieveSprite[i] = Sprite("Achieve" + (i + 1), startBg, -5 + i * 0.8f, -3.5f);
            Box(titleCrol.achieveSprite[i].gameObject, 0.7f, 0.7f, false).enabled = false;
        }
        // Three title sprites, Title1 to Title3, at x 3, 4 and 5; titleChoose is preset to 1.
        titleCrol.titleSprite = new[] { Sprite("Title1", startBg, 3, 3), Sprite("Title2", startBg, 4, 3), Sprite("Title3", startBg, 5, 3) };
        titleData.titleChoose = 1;

        // ShopPage sits 11.36 to the right of the title page inside TitlePage.
        GameObject shop = O("ShopPage", pages, 11.36f, 0);
        titleshopbg shopKeys = C<titleshopbg>(shop);
        shopKeys.selectAudio = select;
        btn.shop_pic = O("ShopPic", shop);
        btn.shop_data = O("ShopData", shop, 0, 3);
        btn.shop_buy = O("ShopBuy", shop, -3, 0);
        btn.shop_money = O("ShopMoney", shop);
        // ShopBackBg starts hidden. The playerDevelop panel is added to it, so that script wakes
        // only once ShopBackBg is shown.
        btn.shop_backBg = O("ShopBackBg", shop, -3, 0, false);
        btn.player_sence = O("PlayerSence", shop, 3, 0);
        // The three purchase panels hang under ShopMoney and all start inactive.
        btn.diamonds_Sence = O("DiamondsSence", btn.shop_money, 0, 0, false);
        btn.money_Sence = O("MoneySence", btn.shop_money, 0, 0, false);
        btn.Physical_Sence = O("PhysicalSence", btn.shop_money, 0, 0, false);
        btn.festival_window = O("FestivalWindow", shop);
        // ShopBuy's buttons step down one unit each, from y 3 to y -2.
        shopKeys.bg = Sprite("PhysicalBtn", btn.shop_buy, 0, 3).gameObject;
        shopKeys.returnbg = Sprite("ReturnBtn", btn.shop_buy, 0, 2).gameObject;
        shopKeys.thingButton1 = Sprite("ResBuy", btn.shop_buy, 0, 1).gameObject;
        shopKeys.thingButton2 = Sprite("WoundPasteBuy", btn.shop_buy, 0, 0).gameObject;
        shopKeys.thingButton3 = Sprite("SprintBuy", btn.shop_buy, 0, -1).gameObject;
        shopKeys.thingButton4 = Sprite("ShieldBuy", btn.shop_buy, 0, -2).gameObject;
        shopKeys.Diamonds = Sprite("DiamondsBtn", btn.player_sence, 0, 3).gameObject;
        shopKeys.Sprite0 = Sprite("Sprite0", btn.player_sence, 0, 2).gameObject;
        shopKeys.Sprite1 = Sprite("FestivalBtn", btn.player_sence, 0, 1).gameObject;
        shopKeys.Enter_player = Sprite("EnterPlayer", btn.player_sence, 0, 0).gameObject;
        shopKeys.GameStart_Btn = Sprite("GameStart_Btn", btn.player_sence, 0, -2).gameObject;

        // The item counts (TitleDataCrol.DataNum: 1 revive, 5 bandage, 6 sprint, 7 shield).
        titleData.NumFont = new tk2dTextMesh[7];
        // Slot i holds DataNum i + 1, so ResNum is DataNum 1 and ShieldNum is DataNum 7. Num2 to
        // Num4 fill the unlisted slots, and the texts step down from y 1 to y -2 in 0.5 steps.
        string[] numNames = { "ResNum", "Num2", "Num3", "Num4", "WoundPasteNum", "SprintNum", "ShieldNum" };
        for (int i = 0; i < 7; i++) titleData.NumFont[i] = Text(numNames[i], btn.shop_buy, 1, 1 - i * 0.5f);
        titleData.diamondsFont = Text("DiamondsFont", btn.shop_data, 0, 0);
        titleData.money = Sprite("Money", btn.shop_data, 2, 0);
        titleData.btnCrol = btn;
        titleData.datacrol = data;
        titleData.news = Sprite("News", btn.player_sence, 1, 0);
        C<NewsTip>(titleData.news.gameObject);

        // The player develop panel (chicken level-up).
        playerDevelop develop = C<playerDevelop>(btn.shop_backBg);
        develop.selectAudio = select;
        develop.bg = Sprite("DevelopPhysicalBtn", btn.shop_backBg, 0, 3).gameObject;
        develop.returnbg = Sprite("DevelopReturnBtn", btn.shop_backBg, 0, 2).gameObject;
        develop.Level_up_btn = Sprite("Level_up_btn", btn.shop_backBg, 0, 1).gameObject;
        // develop is given the same five GameObjects as shopKeys, not copies, so both scripts act
        // on one set of player-scene buttons.
        develop.Diamonds = shopKeys.Diamonds;
        develop.Sprite0 = shopKeys.Sprite0;
        develop.Sprite1 = shopKeys.Sprite1;
        develop.Enter_player = shopKeys.Enter_player;
        develop.GameStart_Btn = shopKeys.GameStart_Btn;
        // These develop-panel texts belong to TitleDataCrol, although they sit under ShopBackBg.
        titleData.levelFont = Text("ChickLevel", btn.shop_backBg, 2, 2);
        titleData.skillFont = Text("ChickSkill", btn.shop_backBg, 2, 1.5f);
        titleData.scoreFont = Text("ChickScore", btn.shop_backBg, 2, 1);
        titleData.levelChickFont = Text("ChickLevelOf60", btn.shop_backBg, 2, 0.5f);
        titleData.levelSprint = Clipped("ChickLevelBar", btn.shop_backBg, 2, 0);
        titleData.moneynumber = Text("LevelUpCost", btn.shop_backBg, 1, 1);

        // Lives: five icons and the flying one, the count and the countdown.
        time.MaxLife = 5;
        time.ReLifeTime = 600;
        time.Lifes = Text("Lifes", btn.shop_data, -2, 0);
        time.CountDown = Text("CountDown", btn.shop_data, -1, 0);
        time.Life = new tk2dClippedSprite[6];
        // Six clipped sprites run from x -4 to -2 in 0.4 steps. Only Life0 to Life4 start active
        // (i < 5); Life5 starts hidden.
        for (int i = 0; i < 6; i++) time.Life[i] = Clipped("Life" + i, btn.shop_data, -4 + i * 0.4f, 0.5f, i < 5);

        // Achievements: always active; the panel parked above the view, the manager on its content.
        btn.achievement = O("AchievementPanel", null, -4.45f, 11f);
        // AchievementPanel is an active root, so its manager wakes with the scene even though
        // Title is still hidden.
        GameObject achieve = O("Achievement", btn.achievement);
        AchievementConteneManager ach = C<AchievementConteneManager>(achieve);
        // Fade is a 10 by 10 solid box collider, and it is stored as the collider rather than its
        // object.
        ach.Fade = Box(O("Fade", achieve), 10, 10, false);
        ach.item_news = Sprite("ItemNews", achieve, -2, 4);
        ach.endless_news = Sprite("EndlessNews", achieve, 0, 4);
        C<NewsTip1>(ach.item_news.gameObject);
        C<NewsTip1>(ach.endless_news.gameObject);
        ach.Item = C<tk2dSlicedSprite>(O("ItemTab", achieve, -2, 4));
        ach.Endless = C<tk2dSlicedSprite>(O("EndlessTab", achieve, 0, 4));
        ach.Round = C<tk2dSlicedSprite>(O("RoundTab", achieve, 2, 4));
        // Each card is tagged with its key: six item keys, six endless keys, and round0 to round5.
        // ach.items, endless and round must already hold at least six slots, because Build only
        // fills them.
        string[] itemKeys = { "diamonds_buy", "shield_used", "sprint_used", "resurrection", "level", "diamonds_used" };
        string[] endlessKeys = { "newplayer", "game_board", "score", "disorder_miss", "skills_used", "distance" };
        for (int i = 0; i < 6; i++)
        {
            ach.items[i] = Card("Item" + i, achieve, itemKeys[i]);
            ach.endless[i] = Card("Endless" + i, achieve, endlessKeys[i]);
            ach.round[i] = Card("Round" + i, achieve, "round" + i);
        }

        // The escape menu and the state manager.
        GameObject escapeMenu = O("Escape", null, 0, 0, false);
        // The escape menu starts hidden, with Continue above Quit.
        escape esc = C<escape>(escapeMenu);
        O("LeftMask", escapeMenu);
        esc.selectContiniu = Sprite("Continue", escapeMenu, 0, 1).gameObject;
        esc.selectOutGame = Sprite("Quit", escapeMenu, 0, -1).gameObject;
        esc.selectAudio = select;

        // The run.
        GameObject run = O("Run", null, 0, 0, false);
        // Run and MainScene both start hidden. The race objects below are their children and wake
        // only when those parents are shown.
        GameObject mainScene = O("MainScene", null, 0, 0, false);
        GameObject gameDataObj = O("GameData", run);
        GameData gameData = C<GameData>(gameDataObj);
        // GameData.instance is assigned directly here while GameData has not woken, so the static
        // is set even while Run stays inactive.
        GameData.instance = gameData;
        GameObject playerObj = O("Player", run, -2, 0, true, "Player");
        PlayerCrol player = C<PlayerCrol>(playerObj);
        C<Rigidbody>(playerObj);
        Box(playerObj, 1, 1.2f, false);
        // The player's sprite is chick, set directly, unlike the Sprite helper, which would use
        // the object's name.
        C<tk2dSprite>(playerObj).SetSprite("chick");
        C<tk2dSpriteAnimator>(playerObj);
        // Sprint, WoundPaste, Shield, Bleed2 and MissMark start hidden on the player; Bleed1
        // starts active.
        player.sprint = Sprite("Sprint", playerObj, 0, 0, false).gameObject;
        player.woundPaste = Sprite("WoundPaste", playerObj, 0, 0, false).gameObject;
        player.shield = Sprite("Shield", playerObj, 0, 0, false).gameObject;
        player.bleed_1 = C<ParticleSystem>(O("Bleed1", playerObj));
        player.bleed_2 = C<ParticleSystem>(O("Bleed2", playerObj, 0, 0, false));
        // The Heal particles hang under Run, not the player, so they do not follow it.
        player.ps = C<ParticleSystem>(O("Heal", run));
        player.miss = Sprite("MissMark", playerObj, 0, 1, false);
        player.missScoreFont = Text("MissScore", run);
        player.camera = cam;
        player.cameracrol = cameraCrol;
        player.MissAudio = Sound("MissAudio");
        player.JumpAudio = Sound("JumpAudio");
        player.HeartAudio = Sound("HeartAudio");
        player.EleAudio = Sound("EleAudio");
        // CureBtn carries both UIButton and UI2DSprite, the two components Program.Describe
        // reports as button and fill.
        GameObject cure = O("CureBtn", run, -6, -4);
        C<UIButton>(cure);
        C<UI2DSprite>(cure);
        player.cureBt = cure.transform;

        gameData.play = player;
        gameData.camera = cam;
        gameData.datacrol = data;
        gameData.physical_sprite = Clipped("HealthBar", run, -4, 4);
        gameData.physicalBgSprite = Sprite("HealthBg", run, -4, 4).gameObject;
        gameData.score_font = Text("Score", run, 4, 4);
        gameData.scoreTime = Text("ScoreTime", run, 4, 3);
        gameData.bloodMoneyTime = Text("MoneyTime", run, 4, 2.5f);
        gameData.missTimes = Text("MissTimes", run, 0, 2);
        gameData.MainBgMusic = Sound("MainBgMusic");
        gameData.DieAudio = Sound("DieAudio");
        gameData.BloodAudio = Sound("BloodAudio");
        gameData.PropAudio = Sound("PropAudio");

        GameObject playingObj = O("Playing", run);
        playing play = C<playing>(playingObj);
        play.pase = Sprite("PauseBtn", playingObj, 6, 4).gameObject;
        play.add = Sprite("Add", playingObj, -6, -4).gameObject;
        play.oo = Sprite("No", playingObj, -6, -3).gameObject;
        // The No sprite starts fully transparent (alpha 0).
        play.oo.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        play.selectAudio = select;
        btn.PauseBg = O("PauseBg", run);

        GameObject bgs = O("Background", run);
        // The eight layer types are added by index, and their cameracrol field is set by
        // reflection. Each Bg_nCrol must declare a public instance field of that name, or GetField
        // returns null and Build throws.
        System.Type[] layers = { typeof(Bg_1Crol), typeof(Bg_2Crol), typeof(Bg_3Crol), typeof(Bg_4Crol), typeof(Bg_5Crol), typeof(Bg_6Crol), typeof(Bg_7Crol), typeof(Bg_8Crol) };
        for (int i = 0; i < 8; i++)
        {
            GameObject layer = O("Bg_" + (i + 1), bgs);
            var crol = layer.AddComponent(layers[i]);
            crol.GetType().GetField("cameracrol").SetValue(crol, cameraCrol);
        }
        C<FenceCrol>(O("Fence", bgs)).cameracrol = cameraCrol;

        // The revive prompts.
        GameObject resurrect = O("ResurrectSence", run, 0, 0, false);
        // ResurrectSence and both prompts inside it start hidden. GameData, Resurrection and
        // Resurrectips all hold the same ResurrectSence object.
        GameObject res1 = O("Resurrect1", resurrect, 0, 0, false);
        GameObject res2 = O("Resurrect2", resurrect, 0, 0, false);
        gameData.ResurrectSence = resurrect;
        gameData.Resurrect1 = res1;
        gameData.Resurrect2 = res2;
        Resurrection resurrection = C<Resurrection>(res1);
        resurrection.progress = Clipped("ReviveBar", res1);
        resurrection.ResurrectSence = resurrect;
        resurrection.Resurrect2 = res2;
        revive itemRevive = C<revive>(res1);
        C<reciveEnable>(res1);
        progress diamondRevive = C<progress>(res2);
        C<progressEnable>(res2);
        C<Resurrectips>(res2).ResurrectSence = resurrect;
        diamondRevive.Confirm = Sprite("Confirm", res2, 1, -1).gameObject;
        diamondRevive.Res_Btn = Sprite("Res_Btn", res2, -1, -1).gameObject;
        // A transparent oo sprite is added to Resurrect2 without being stored in any field.
        Sprite("oo", res2, 0, 1).color = new Color(1, 1, 1, 0);
        diamondRevive.selectAudio = select;
        // The gem shop starts hidden inside Resurrect2. reliveAgain shares Res_Btn and Confirm
        // with progress as the same objects.
        GameObject gemShop = O("BuyDiamondBG", res2, 0, 0, false);
        diamondRevive.BuyDiamondBG = gemShop;
        reliveAgain gems = C<reliveAgain>(gemShop);
        C<BuyDiamondEnable>(gemShop);
        gems.bg1 = Sprite("Pack30", gemShop, -3, 0).gameObject;
        gems.bg2 = Sprite("Pack100", gemShop, -1, 0).gameObject;
        gems.bg3 = Sprite("Pack300", gemShop, 1, 0).gameObject;
        gems.bg4 = Sprite("Pack1000", gemShop, 3, 0).gameObject;
        gems.btClose = Sprite("GemClose", gemShop, 4, 3).gameObject;
        gems.leftbt = diamondRevive.Res_Btn;
        gems.rusum = diamondRevive.Confirm;
        gems.selectAudio = select;

        // The segment loader and the obstacle prefabs.
        MainSceneManager scene = C<MainSceneManager>(mainScene);
        CreatObstacles creat = C<CreatObstacles>(mainScene);
        scene.player = playerObj.transform;
        scene.camera = cam.transform;
        // All three ground fields point at the one Ground transform.
        scene.ground1 = scene.ground2 = scene.ground3 = ground.transform;
        scene.baffle = baffle.transform;
        scene.obstacles = O("Obstacles", mainScene).transform;
        GameObject prefabs = O("Prefabs", mainScene);
        // Each prefab is an inactive template under Prefabs, built by Prefab with its ObsType, an
        // optional script and a trigger box size.
        creat.blood = Prefab(prefabs, "Blood", ObsType.血滴, null, 0.5f, 0.5f);
        creat.clip = Prefab(prefabs, "Clip", ObsType.夹子, typeof(Clip), 1, 0.4f);
        creat.fire = Prefab(prefabs, "Fire", ObsType.火, typeof(Fire), 0.8f, 0.6f);
        creat.woundPaste = Prefab(prefabs, "WoundPaste", ObsType.胶布, null, 0.5f, 0.5f);
        creat.hook = Prefab(prefabs, "Hook", ObsType.钩子, typeof(Hook), 0.6f, 1);
        creat.hookMove = Prefab(prefabs, "HookMove", ObsType.钩子动, typeof(HookMove), 0.6f, 1);
        creat.knife = Prefab(prefabs, "Knife", ObsType.刀, typeof(Knife), 0.6f, 0.3f);
        // Only Knife gets a Rigidbody, with gravity off.
        C<Rigidbody>(creat.knife.gameObject).useGravity = false;
        creat.missAdd = Prefab(prefabs, "MissAdd", ObsType.躲避x2, null, 0.5f, 0.5f);
        creat.physical_blood = Prefab(prefabs, "Physical_blood", ObsType.血包, null, 0.5f, 0.5f);
        creat.scoreAdd = Prefab(prefabs, "ScoreAdd", ObsType.分数x2, null, 0.5f, 0.5f);
        creat.stakelarge = Prefab(prefabs, "Stakelarge", ObsType.大木桩, typeof(Stakelarge), 0.8f, 1.2f);
        creat.stakesmall = Prefab(prefabs, "Stakesmall", ObsType.小木桩, typeof(Stakesmall), 0.6f, 0.6f);
        creat.wheelDown = Prefab(prefabs, "WheelDown", ObsType.滚轮下, typeof(WheelDown), 1.5f, 1);
        creat.wheelUp = Prefab(prefabs, "WheelUp", ObsType.滚轮上, typeof(WheelUp), 1.5f, 1.5f);
        creat.powergrid = Prefab(prefabs, "Powergrid", ObsType.电网, typeof(Powergrid), 3, 0.6f);

        // The end screen.
        GameObject end = O("End", null, 0, 0, false);
        // End starts hidden. EndCrol and EndDataCrol get the same DataCrol as GameData and
        // TitleDataCrol.
        C<EndEnable>(end);
        EndCrol endCrol = C<EndCrol>(end);
        C<EndDataCrol>(end).crol = data;
        endCrol.crol = data;
        endCrol.score_font = Text("EndScore", end, 0, 1);
        endCrol.preformance_addtion_font = Text("PerformanceBonus", end, -2, 0);
        endCrol.distance_addtion_font = Text("DistanceBonus", end, 2, 0);
        endCrol.ExpFont = Text("Exp", end, 0, -1);
        endCrol.wood = Sprite("Wood", end).gameObject;
        endCrol.newRecord = Sprite("NewRecord", end, 2, 2).gameObject;
        endCrol.restart_btn = Sprite("Restart_Btn", end, -1, -3);
        endCrol.share_btn = Sprite("Share_Btn", end, 1, -3);
        endCrol.ScoreAudio = Sound("ScoreAudio");

        // Scene switching with its fade overlay and loading sprite.
        SenceManager sence = C<SenceManager>(O("SenceManager"));
        // SenceManager is an active root holding Title, Run, MainScene and End. Its SenceTurn
        // sprite and Loading start hidden, and LoadingWheel with Turn sits inside Loading.
        sence.title_obj = title;
        sence.main_obj = run;
        sence.main = mainScene;
        sence.end_obj = end;
        sence.senceTurn_Bg = Sprite("SenceTurn", sence.gameObject, 0, 0, false);
        sence.loading = Sprite("Loading", sence.gameObject, 0, 0, false);
        C<Turn>(Sprite("LoadingWheel", sence.loading.gameObject).gameObject);

        ManagerAll states = C<ManagerAll>(O("ManagerAll"));
        states.escapeMenu = escapeMenu;
        // State numbers may repeat across scripts: 4 is listed for shopKeys and gems, and 5 for
        // shopKeys and play.
        states.keyScripts = new[]
        {
            Key(start, 1),
            Key(shopKeys, 2, 3, 4, 5, 8, 9, 11),
            Key(develop, 10),
            Key(play, 5),
            Key(diamondRevive, 6),
            Key(itemRevive, 7),
            Key(gems, 4),
        };
    }

    /// <summary>
    /// Each card sits at x 9 under Achievement and is tagged with its key. Its Reward text and
    /// Botten sprite are tagged Reward and Botten; the Target text is untagged.
    /// </summary>
    static GameObject Card(string name, GameObject parent, string key)
    {
        GameObject card = O(name, parent, 9, 0, true, key);
        Text(name + "Reward", card, 1, 0, true, "Reward");
        Text(name + "Target", card, -1, 0);
        Sprite(name + "Botten", card, 2, 0, true, "Botten");
        C<tk2dSpriteAnimator>(O(name + "Shine", card));
        return card;
    }

    static Transform Prefab(GameObject parent, string name, ObsType type, System.Type script, float w, float h)
    {
        // The template is made inactive so Obstacle and its script do not wake. The box is always
        // a trigger, and the object name doubles as the sprite name.
        GameObject go = O(name, parent, 0, 0, false);
        C<Obstacle>(go).obsType = type;
        if (script != null) go.AddComponent(script);
        C<tk2dSprite>(go).SetSprite(name);
        C<tk2dSpriteAnimator>(go);
        Box(go, w, h, true);
        return go.transform;
    }
}
