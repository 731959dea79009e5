/*
 * Builds the scenes' objects in code: Register hands EngineHost five builders in build order, so
 * loading is index 0, menu 1, cupwars 2, stats 3 and getCoins 4. A builder only creates objects
 * and adds components; during Open, EngineHost holds back Awake until the builder returns, so a
 * script's Awake can find objects made later in the same builder. The helpers fix shared layout:
 * Body adds a Rigidbody and AudioSource, Common adds a GlobalScript body and the tagged main
 * camera, and Shelf places menu objects along x through shelfX.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The build's scenes, in order, as the objects they hold: Unity's scenes are engine assets, so the host builds them here.
public static class Scenes
{
    /// <summary>
    /// Cursor along the menu shelf: Menu sets it to -5 and each Shelf call adds 0.5 first, so Cup
    /// sits at -4.5 and the eighteenth object, dumptruck, at 4.
    /// </summary>
    static float shelfX;

    public static void Register()
    {
        Add("loading", Loading);
        Add("menu", Menu);
        Add("cupwars", Cupwars);
        Add("stats", Stats);
        Add("getCoins", GetCoins);
    }

    static void Add(string name, Action build)
    {
        // The wrapped builder prints "scene <name>" before it builds, so every opening, reloads
        // included, shows in the output.
        EngineHost.AddScene(name, () => { Console.WriteLine("scene " + name); build(); });
    }

    static GameObject Obj(string name, float x, float y, float z)
    {
        // The constructor adds the object to EngineHost's current list, which Open has just
        // replaced, so it belongs to the scene being built.
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    // Kinematic until a script lets it fall; a floating one turns in place.
    static GameObject Body(string name, float x, float y, float z, bool floating = false)
    {
        GameObject made = Obj(name, x, y, z);
        Rigidbody body = made.AddComponent<Rigidbody>();
        body.isKinematic = !floating;
        body.useGravity = !floating;
        // Every body carries an AudioSource, so GetComponent<AudioSource>() on one finds it.
        made.AddComponent<AudioSource>();
        return made;
    }

    static T Part<T>(string name, float x, float y, float z) where T : Component, new()
    {
        return Obj(name, x, y, z).AddComponent<T>();
    }

    static void UIButton(string name, UnityAction action)
    {
        // The listener is a method of a script already made, so clicking the object runs that
        // instance's method; Game's click command invokes it directly.
        Obj(name, 0f, 0f, 0f).AddComponent<Button>().onClick.AddListener(action);
    }

    static void Common(float cameraY, float cameraZ)
    {
        // Here GlobalScript sits on a Body, with Rigidbody and AudioSource, unlike the loading
        // scene's plain object; the MainCamera tag is what Camera.main looks up.
        Body("GlobalScript", 0f, 0f, 0f).AddComponent<GlobalScript>();
        GameObject camera = Obj("Main Camera", 0f, cameraY, cameraZ);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }

    static void Loading()
    {
        Obj("GlobalScript", 0f, 0f, 0f).AddComponent<GlobalScript>();
        Obj("Loading", 0f, 0f, 0f).AddComponent<firstLoadingScript>();
    }

    // A menu object on the shelf, and the lock before it.
    static void Shelf<TMenu, TLock>(string name, string lockName) where TMenu : Component, new() where TLock : Component, new()
    {
        shelfX += 0.5f;
        Body(name, shelfX, 0f, 0f).AddComponent<TMenu>();
        if (lockName != null)
        {
            // The lock shares its object's x and stands 0.5 nearer the menu camera in z.
            Body(lockName, shelfX, 0f, -0.5f).AddComponent<TLock>();
        }
    }

    static void Menu()
    {
        Common(0.125f, -3f);
        shelfX = -5f;
        Shelf<MenuCupScript, CupLockScript>("Cup", "cupLock");
        Shelf<MenuCylinderScript, CylinderLockScript>("Cylinder", "cylinderLock");
        Shelf<MenuGreenBottleScript, GreenBottleLockScript>("greenbottle", "greenbottleLock");
        Shelf<MenuHammerScript, HammerLockScript>("Hammer", "hammerLock");
        Shelf<MenuMugScript, MugLockScript>("Mug", "mugLock");
        Shelf<MenuBatteryScript, BatteryLockScript>("Battery", "batteryLock");
        Shelf<MenuBottleScript, BottleLockScript>("bottle", "bottleLock");
        Shelf<MenuCerealBoxScript, CerealBoxLockScript>("CerealBox", "cerealboxLock");
        // A null lock name builds no lock, so the Component type argument is never instantiated.
        Shelf<MenuTeaPotScript, Component>("TeaPot", null);
        Shelf<MenuTeaCupScript, Component>("TeaCup", null);
        Shelf<MenuStoolScript, StoolLockScript>("stool", "stoolLock");
        Shelf<MenuStumpScript, StumpLockScript>("stump", "stumpLock");
        Shelf<MenuTrafficConeScript, TrafficConeLockScript>("TrafficCone", "trafficconeLock");
        Shelf<MenuWaterJugScript, WaterJugLockScript>("WaterJug", "waterjugLock");
        Shelf<MenuWineScript, WineLockScript>("Wine", "wineLock");
        foreach (string name in new[] { "marker", "discus", "dumptruck" })
        {
            Shelf<MenuObjectScript, LockScript>(name, name + "Lock");
            // These three objects share MenuObjectScript and LockScript and each takes its own
            // name as tag; Find works here because the object was just made active.
            GameObject.Find(name).tag = name;
        }
        Body("Exit", -1f, 0f, 1f).AddComponent<MenuExitScript>();
        Body("Stats", 0f, 0f, 1f).AddComponent<MenuStatsScript>();
        Body("GetCoins", 1f, 0f, 1f).AddComponent<IAPScript>();
        Obj("ScoreCoin", 2.75f, 4.2f, 0f);
        Part<TextMesh>("ScoreText", 2.4f, 4.2f, 0f);
        // Cube and Letter are floating bodies: not kinematic and without gravity.
        Body("Cube", -2f, 3f, 2f, true).AddComponent<turnCubeScript>();
        Body("Letter", 0f, 3f, 2f, true).AddComponent<turnLetterScript>();
        Obj("Logo", 0f, 3f, 2f).AddComponent<LogoScreenScript>();
        Obj("Blur", 0f, 0.125f, -2.5f).AddComponent<BlurScript>();
        // The PlayGame and QuitGame buttons call this MenuScript instance.
        MenuScript menu = Obj("MenuScript", 0f, 0f, 0f).AddComponent<MenuScript>();
        UIButton("PlayGame", menu.PlayGame);
        UIButton("QuitGame", menu.QuitGame);
    }

    // A flip object on the table, at rest in a pose its script does not judge upright: the discus stands on its edge.
    static void Flippable<T>(string name) where T : Component, new()
    {
        // Every flip object is built at the same point, (0, 1.1, -0.425).
        GameObject made = Body(name, 0f, 1.1f, -0.425f);
        made.transform.eulerAngles = new Vector3(name == "discus" ? 90f : 0f, 0f, 0f);
        made.AddComponent<T>();
    }

    static void Cupwars()
    {
        Common(1.15f, -0.7f);
        Body("Table", 0f, 0.5f, 0f).AddComponent<TableScript>();
        // Tagged Table besides being named Table; Game.Land looks it up by name.
        GameObject.Find("Table").tag = "Table";
        Flippable<CupScript>("Cup");
        Flippable<CylinderScript>("Cylinder");
        Flippable<GreenBottleScript>("greenbottle");
        Flippable<HammerScript>("Hammer");
        Flippable<MugScript>("Mug");
        Flippable<BatteryScript>("Battery");
        Flippable<BottleScript>("bottle");
        Flippable<CerealBoxScript>("CerealBox");
        Flippable<TeaPotScript>("TeaPot");
        Flippable<StoolScript>("stool");
        Flippable<StumpScript>("stump");
        Flippable<TrafficConeScript>("TrafficCone");
        Flippable<WaterJugScript>("WaterJug");
        Flippable<WineScript>("Wine");
        Flippable<NeutralObjectStartScript>("marker");
        Flippable<NeutralObjectStartScript>("discus");
        Flippable<NeutralObjectStartScript>("dumptruck");
        // Back and GetCoins sit either side of the table at x -0.6 and 0.6.
        Body("Back", -0.6f, 1.1f, 0f).AddComponent<BackScript>();
        Body("GetCoins", 0.6f, 1.1f, 0f).AddComponent<IAPScript>();
        Obj("StatusPlanes", -0.4f, 1.6f, 0.5f).AddComponent<StatusPlanesScript>();
        Body("SwipeTooSmall", 0.5f, 3f, 1f).AddComponent<SwipeTooSmallScript>();
        Obj("FlipItTime", 0.7f, 1.15f, -0.6f).AddComponent<FlipItTimeScript>();
        Obj("InaRowStatus", -0.4f, 1.625f, 0f).AddComponent<InaRowStatusScript>();
        Obj("FlipHand", 0.5f, 1.3f, -0.6f).AddComponent<FingerScript>();
        Obj("ScoreCoin", 0.45f, 1.55f, -0.025f);
        Part<TextMesh>("ScoreText", 0.3f, 1.55f, -0.025f);
        Body("mp3Player", -0.8f, 1.4f, 0f).AddComponent<mp3PlayerScript>();
        Part<TextMesh>("SongTitle", -0.8f, 1.5f, 0f);
        Obj("pauseMusic", -0.8f, 1.3f, 0f).AddComponent<pauseMusicScript>();
        Part<TextMesh>("pauseText", -0.8f, 1.25f, 0f);
        // mp3pause and mp3play share one spot and both start rendered.
        Part<Renderer>("mp3pause", -0.9f, 1.3f, 0f);
        Part<Renderer>("mp3play", -0.9f, 1.3f, 0f);
        Body("mute", -1.7f, -1.6f, -0.4f).AddComponent<MuteScript>();
        Part<TextMesh>("onText", -1.7f, -1.6f, -0.575f);
        Part<TextMesh>("offText", -1.7f, -3.6f, -0.575f);
        // muteCylinder and unmuteCylinder likewise share a spot and both start rendered.
        Part<Renderer>("muteCylinder", -1.7f, -1.6f, -0.5f);
        Part<Renderer>("unmuteCylinder", -1.7f, -1.6f, -0.5f);
    }

    static void Stats()
    {
        Common(1f, -8f);
        Obj("StatsScript", 0f, 0f, 0f).AddComponent<StatsScript>();
        foreach (string name in new[] { "Achievements", "Leaderboards" })
        {
            // Achievements goes to x -1 and Leaderboards to 1; both float and are tagged with
            // their names.
            GameObject touchable = Body(name, name == "Achievements" ? -1f : 1f, 1f, 0f, true);
            touchable.tag = name;
            touchable.AddComponent<StatsObjectTouchScript>();
        }
        Body("Back", -2f, 0f, 0f).AddComponent<BackScript>();
        Body("GetCoins", 2f, 0f, 0f).AddComponent<IAPScript>();
        // The stats scene makes its own MenuScript just to back the BackToMenu button.
        UIButton("BackToMenu", Obj("MenuScript", 0f, 0f, 0f).AddComponent<MenuScript>().BackToMenu);
    }

    static void GetCoins()
    {
        Common(1f, -8f);
        IAPPurchases purchases = Obj("IAPPurchases", 0f, 0f, 0f).AddComponent<IAPPurchases>();
        ButtonClickScript clicks = Obj("ButtonClick", 0f, 0f, 0f).AddComponent<ButtonClickScript>();
        // All eight ButtonClick buttons bind to one ButtonClickScript, and RestorePurchases to the
        // IAPPurchases script.
        UIButton("buy1000coins", clicks.buy1000coins);
        UIButton("buy3000coins", clicks.buy3000coins);
        UIButton("buy10000coins", clicks.buy10000coins);
        UIButton("buy30000coins", clicks.buy30000coins);
        UIButton("buyNoAds", clicks.buyNoAds);
        UIButton("ad15sec", clicks.ad15sec);
        UIButton("ad30sec", clicks.ad30sec);
        UIButton("backToMain", clicks.backToMain);
        UIButton("RestorePurchases", purchases.RestorePurchases);
        Body("RemoveAds", 0f, -1f, 0f).AddComponent<RemoveAdsScript>();
        GameObject error = Obj("IAPError", 0f, 1f, -5f);
        Button close = error.AddComponent<Button>();
        // The IAPError object is its own close button: its Button calls closeIAPError on the
        // script added to that same object.
        close.onClick.AddListener(error.AddComponent<IAPErrorButtonScript>().closeIAPError);
        Part<Text>("IAPMessage", 0f, 1.2f, -5f);
        Body("IAPCup", 0f, 2f, 0f).AddComponent<IAPCupScript>();
        Obj("AdStatus", 1f, -1f, 0f).transform.eulerAngles = new Vector3(0f, 180f, 0f);
        Obj("LoadingFrame", 0f, 1f, -6f);
        Body("Back", -2f, 2f, 0f).AddComponent<BackScript>();
    }
}
