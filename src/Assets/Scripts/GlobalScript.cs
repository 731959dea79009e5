/*
 * Holds the saved progress (coins, per-object flip counts, unlock flags, settings) and the flags
 * the scripts share in static fields, so every scene's copy of the class reads and writes the same
 * values. Only the launch scene's Awake loads them, through keepAll(false). Each Start then
 * re-finds its scene's objects by name and frees the locks of unlocked objects, and Update eases
 * the camera toward a touched object and refreshes the score text. The static helpers play sounds,
 * shake the camera, spawn coins and messages, and record a successful flip, which saves everything
 * through keepAll(true).
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's shared state and services: one on an object in every scene, its members static so they live across scene loads.
public class GlobalScript : MonoBehaviour
{
    //saved progress
    public static int flipCoins;
    public static int batteryFlip, bottleFlip, cerealboxFlip, cupFlip, cylinderFlip, discusFlip, dumptruckFlip, greenbottleFlip, hammerFlip;
    public static int markerFlip, mugFlip, stoolFlip, stumpFlip, teapotFlip, trafficconeFlip, waterjugFlip, wineFlip;
    //0 locked, 1 unlocked; the TeaPot is free
    public static int batteryLocked, bottleLocked, cerealboxLocked, cupLocked, cylinderLocked, discusLocked, dumptruckLocked, greenbottleLocked;
    public static int hammerLocked, markerLocked, mugLocked, stoolLocked, stumpLocked, trafficconeLocked, waterjugLocked, wineLocked;
    public static int noAds, musicPaused, mp3PlayerTrackNo;
    public static string containerSelected = "TeaPot";
    public static string allMuted = "no";

    //flags and values the scripts share
    public static bool loading, leaving, purchasing, purchaseSuccess, givingCoins, prevFlipped, showSwipeTooSmall, cameraBlur, cameraBoucing;
    public static bool unlocksEnabled = true;
    /// <summary>
    /// Read once, when the class's static fields are first initialised, not per scene.
    /// </summary>
    public static bool isEditor = Application.isEditor;
    public static float bounceStart, flipAmount, flipHandRotZ, soundTime, soundDelta;
    public static string menuViewing = "", comingFromScene = "", statusPlanesSide = "FlipIt";
    public static Vector3 touchedPos, mainCameraPos, inarowStatusStartPos;
    public static GameObject maincamera, AdStatus;
    public static Button IAPError;

    //tuning
    public static float flipWaitTime = 3f, menuZoomTime = 0.5f, shakeTime = 0.2f, shakeMag = 0.05f, shakeTimeMp3 = 0.1f, shakeMagMp3 = 0.01f;

    /// <summary>
    /// Re-found by name in each scene's Start; any of them is null in a scene that has no object of
    /// that name, and the methods using them check for that.
    /// </summary>
    static GameObject flipHand, scoreText, loadingFrame;
    static AudioSource audioSource;
    /// <summary>
    /// Starts at 0, which Random.Range(1, 7) never returns, so the first bounce can use any clip.
    /// </summary>
    static int soundNumPrev;

    void Awake()
    {
        //the loading scene opens once a launch: restore saved progress
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            // keepAll(false) overwrites every saved field from PlayerPrefs, with 0 for any key
            // that is missing.
            keepAll(false);
        }
    }

    void Start()
    {
        // The statics outlive the scene, and LoadScene set loading and cameraBlur to true just
        // before the load, so the new scene clears them here.
        loading = false;
        leaving = false;
        cameraBlur = false;
        // play() depends on this AudioSource, taken from the object this script is on.
        audioSource = GetComponent<AudioSource>();
        maincamera = GameObject.Find("Main Camera");
        if (maincamera != null)
        {
            // The resting position that Shake offsets from and returns to.
            mainCameraPos = maincamera.transform.position;
        }
        flipHand = GameObject.Find("FlipHand");
        scoreText = GameObject.Find("ScoreText");
        loadingFrame = GameObject.Find("LoadingFrame");
        // Runs after loadingFrame has been looked up, so it hides this scene's frame and not a
        // stale one.
        hideAllLoadingFrames();
        GameObject inarowStatus = GameObject.Find("InaRowStatus");
        if (inarowStatus != null)
        {
            inarowStatusStartPos = inarowStatus.transform.position;
        }
        AdStatus = GameObject.Find("AdStatus");
        // With noAds at 1, the ad status object is set to no rotation.
        if (AdStatus != null && noAds == 1)
        {
            AdStatus.transform.rotation = Quaternion.identity;
        }

        //the locks of unlocked objects fall away, or a reopened menu would charge again
        dropLock("batteryLock", batteryLocked);
        // Each name is the lock object for that item, paired with the flag that keepAll loaded for
        // it.
        dropLock("bottleLock", bottleLocked);
        dropLock("cerealboxLock", cerealboxLocked);
        dropLock("cupLock", cupLocked);
        dropLock("cylinderLock", cylinderLocked);
        dropLock("discusLock", discusLocked);
        dropLock("dumptruckLock", dumptruckLocked);
        dropLock("greenbottleLock", greenbottleLocked);
        dropLock("hammerLock", hammerLocked);
        dropLock("markerLock", markerLocked);
        dropLock("mugLock", mugLocked);
        dropLock("stoolLock", stoolLocked);
        dropLock("stumpLock", stumpLocked);
        dropLock("trafficconeLock", trafficconeLocked);
        dropLock("waterjugLock", waterjugLocked);
        dropLock("wineLock", wineLocked);
    }

    void Update()
    {
        //zoom toward what was touched
        if (menuViewing == "Flippable" && maincamera != null)
        {
            // Moves a share of the remaining distance equal to 2 × deltaTime on each frame, so the
            // zoom eases in: at 60 fps that is about 3.3% a frame, and it keeps closing on
            // touchedPos until menuViewing changes.
            maincamera.transform.position = Vector3.Lerp(maincamera.transform.position, touchedPos, 2f * Time.deltaTime);
        }
        if (scoreText != null)
        {
            // Rewritten on every frame, so a coin credited anywhere shows up on the next frame.
            scoreText.GetComponent<TextMesh>().text = flipCoins.ToString();
        }
        if (loading && loadingFrame != null)
        {
            // Shows the frame only while loading is true, which is from LoadScene until the next
            // scene's Start resets it.
            loadingFrame.SetActive(true);
        }
    }

    /// <summary>
    /// Despite the field names, a value of 1 means unlocked here. Turning off isKinematic hands the
    /// lock over to physics so that it falls.
    /// </summary>
    static void dropLock(string lockName, int locked)
    {
        GameObject lockObject = GameObject.Find(lockName);
        if (locked == 1 && lockObject != null)
        {
            lockObject.GetComponent<Rigidbody>().isKinematic = false;
        }
    }

    /// <summary>
    /// One routine serves both directions, so a key is always saved and loaded under the same name.
    /// A key that was never saved loads as 0.
    /// </summary>
    static void keep(bool saving, string key, ref int value)
    {
        if (saving)
        {
            PlayerPrefs.SetInt(key, value);
        }
        else
        {
            value = PlayerPrefs.GetInt(key, 0);
        }
    }

    /// <summary>
    /// Every int field goes through keep with a key equal to its field name. The last three
    /// settings are stored as strings and need separate handling.
    /// </summary>
    static void keepAll(bool saving)
    {
        keep(saving, "flipCoins", ref flipCoins);
        keep(saving, "batteryFlip", ref batteryFlip);
        keep(saving, "bottleFlip", ref bottleFlip);
        keep(saving, "cerealboxFlip", ref cerealboxFlip);
        keep(saving, "cupFlip", ref cupFlip);
        keep(saving, "cylinderFlip", ref cylinderFlip);
        keep(saving, "discusFlip", ref discusFlip);
        keep(saving, "dumptruckFlip", ref dumptruckFlip);
        keep(saving, "greenbottleFlip", ref greenbottleFlip);
        keep(saving, "hammerFlip", ref hammerFlip);
        keep(saving, "markerFlip", ref markerFlip);
        keep(saving, "mugFlip", ref mugFlip);
        keep(saving, "stoolFlip", ref stoolFlip);
        keep(saving, "stumpFlip", ref stumpFlip);
        keep(saving, "teapotFlip", ref teapotFlip);
        keep(saving, "trafficconeFlip", ref trafficconeFlip);
        keep(saving, "waterjugFlip", ref waterjugFlip);
        keep(saving, "wineFlip", ref wineFlip);
        keep(saving, "batteryLocked", ref batteryLocked);
        keep(saving, "bottleLocked", ref bottleLocked);
        keep(saving, "cerealboxLocked", ref cerealboxLocked);
        keep(saving, "cupLocked", ref cupLocked);
        keep(saving, "cylinderLocked", ref cylinderLocked);
        keep(saving, "discusLocked", ref discusLocked);
        keep(saving, "dumptruckLocked", ref dumptruckLocked);
        keep(saving, "greenbottleLocked", ref greenbottleLocked);
        keep(saving, "hammerLocked", ref hammerLocked);
        keep(saving, "markerLocked", ref markerLocked);
        keep(saving, "mugLocked", ref mugLocked);
        keep(saving, "stoolLocked", ref stoolLocked);
        keep(saving, "stumpLocked", ref stumpLocked);
        keep(saving, "trafficconeLocked", ref trafficconeLocked);
        keep(saving, "waterjugLocked", ref waterjugLocked);
        keep(saving, "wineLocked", ref wineLocked);
        keep(saving, "noAds", ref noAds);
        if (saving)
        {
            PlayerPrefs.SetString("containerSelected", containerSelected);
            PlayerPrefs.SetString("mp3PlayerTrackNo", mp3PlayerTrackNo.ToString());
            PlayerPrefs.SetString("musicPaused", musicPaused.ToString());
        }
        else
        {
            //the scripts write these as strings
            containerSelected = PlayerPrefs.GetString("containerSelected", "TeaPot");
            // TryParse sets the out value to 0 on failure: "4" gives 4, while a missing key falls
            // back to "0" and gives 0.
            int.TryParse(PlayerPrefs.GetString("mp3PlayerTrackNo", "0"), out mp3PlayerTrackNo);
            int.TryParse(PlayerPrefs.GetString("musicPaused", "0"), out musicPaused);
            // "muted" is only read here; keepAll(true) does not write it.
            allMuted = PlayerPrefs.GetString("muted", "no");
        }
    }

    //there is no cloud service here: the device copy is the save
    public static void saveAllToCloud()
    {
        // Writes every field that keepAll covers into PlayerPrefs.
        keepAll(true);
    }

    public static void saveStatus()
    {
        // Writes noAds alone, without the rest of the progress.
        PlayerPrefs.SetInt("noAds", noAds);
    }

    public static void LoadScene(int index)
    {
        // Both flags are set before the load, so Update shows the loading frame until the new
        // scene's Start clears them.
        loading = true;
        cameraBlur = true;
        SceneManager.LoadScene(index);
    }

    public static IEnumerator Shake(float duration, float magnitude)
    {
        // Runs once per frame as a coroutine until duration seconds have passed: with shakeTime
        // 0.2 at 60 fps, that is about 12 frames.
        float elapsed = 0f;
        while (elapsed < duration)
        {
            // Each frame offsets x and y by up to ±magnitude around mainCameraPos and leaves z
            // alone, so the jitter never builds up.
            maincamera.transform.position = mainCameraPos + new Vector3(Random.Range(-1f, 1f) * magnitude, Random.Range(-1f, 1f) * magnitude, 0f);
            elapsed += Time.deltaTime;
            yield return null;
        }
        // Puts the camera back exactly at its resting position after the last frame.
        maincamera.transform.position = mainCameraPos;
    }

    //shakes about where the camera stands now
    public static IEnumerator zoomShake(float duration, float magnitude)
    {
        // zoomShake has no yield, so it is an ordinary method and this capture happens at the
        // moment of the call. It also changes where later Shake calls settle.
        mainCameraPos = maincamera.transform.position;
        return Shake(duration, magnitude);
    }

    public static void playZoom()
    {
        play("Sounds/zoom");
    }

    public static void playSuccessSound()
    {
        play("Sounds/success");
    }

    //one of the selected object's six bounce clips, as its menu script picks its own
    public static void playBounce()
    {
        // Random.Range with ints excludes the upper bound, so this picks 1 to 6.
        int soundNum = Random.Range(1, 7);
        if (soundNum == soundNumPrev)
        {
            // A repeat of the last clip moves on by one and wraps, so 3 after 3 becomes 4 and 6
            // after 6 becomes 1. The same clip is never played twice in a row.
            soundNum = soundNum % 6 + 1;
        }
        soundNumPrev = soundNum;
        // The clip path joins a prefix with the number: for a selected "Mug" and a roll of 4, this
        // loads "Sounds/mug4".
        play("Sounds/" + bounceSound() + soundNum);
        soundTime = Time.time;
    }

    static string bounceSound()
    {
        // The cases are matched exactly and case-sensitively, so "Cup" and "greenbottle" must be
        // spelled as shown. Any other name, such as "Hammer", falls to "box".
        switch (containerSelected)
        {
            case "Cup": return "plasticcupbounce";
            case "Cylinder": case "greenbottle": case "Wine": return "cylinder";
            case "Mug": return "mug";
            case "TeaPot": return "teacup";
            case "WaterJug": return "waterjug";
            case "Battery": case "bottle": case "marker": case "discus": case "dumptruck": return "battery";
            default: return "box";
        }
    }

    static void play(string sound)
    {
        audioSource.enabled = true;
        // Loads the clip by its Resources path each time a sound plays, and casts the result to
        // AudioClip.
        audioSource.clip = (AudioClip)Resources.Load(sound);
        audioSource.Play();
    }

    public static void turnFlipHand()
    {
        if (flipHand != null)
        {
            // Sets an absolute z rotation from flipHandRotZ rather than adding to the current one.
            flipHand.transform.localEulerAngles = new Vector3(0f, 0f, flipHandRotZ);
        }
    }

    public static void showStatusFlipit()
    {
        statusPlanesSide = "FlipIt";
    }

    public static void showStatusWait()
    {
        statusPlanesSide = "Wait";
    }

    public static void tooWeakFlip()
    {
        showSwipeTooSmall = true;
    }

    public static void hideAllLoadingFrames()
    {
        if (loadingFrame != null)
        {
            loadingFrame.SetActive(false);
        }
    }

    static GameObject spawn(string name, Vector3 position)
    {
        // A bare object with a Rigidbody and an AudioSource; each caller adds the script that
        // gives it its behaviour.
        GameObject spawned = new GameObject(name);
        spawned.transform.position = position;
        spawned.AddComponent<Rigidbody>();
        spawned.AddComponent<AudioSource>();
        return spawned;
    }

    static Vector3 coinDropPos()
    {
        // x is random within ±1, and every coin starts 3 units up.
        return new Vector3(Random.Range(-1f, 1f), 3f, 0f);
    }

    //a coin earned flies to the score
    public static void SpawnCoin()
    {
        // Credits the coin before spawning it, unlike SpawnCoinIAP.
        flipCoins++;
        spawn("FlipCoin", coinDropPos()).AddComponent<FlipCoinScript>();
    }

    public static IEnumerator dropCoins(int coins)
    {
        // givingCoins stays true until every coin has been spawned, one every 0.05 s, so 20 coins
        // take about a second. The save happens once, at the end. A count of 0 or less spawns
        // nothing but still saves.
        givingCoins = true;
        for (int c = 1; c <= coins; c++)
        {
            SpawnCoin();
            yield return new WaitForSeconds(0.05f);
        }
        givingCoins = false;
        saveAllToCloud();
    }

    public static void rewardCoins(int coins)
    {
        // Credits the whole amount at once; any coins spawned to show it go through SpawnCoinIAP,
        // which adds nothing.
        flipCoins += coins;
        saveAllToCloud();
    }

    //rewardCoins credits these
    public static void SpawnCoinIAP()
    {
        spawn("FlipCoin", coinDropPos()).AddComponent<FlipCoinScript>();
    }

    //a coin falling away while an unlock is paid
    public static void DropCoin()
    {
        spawn("DropCoin", coinDropPos()).AddComponent<DropCoinScript>();
    }

    static GameObject message(string name, string text)
    {
        // Placed 2 units along world z from the camera and made kinematic, so gravity does not
        // pull the message away.
        GameObject shown = spawn(name, maincamera.transform.position + new Vector3(0f, 0f, 2f));
        shown.GetComponent<Rigidbody>().isKinematic = true;
        shown.AddComponent<TextMesh>().text = text;
        return shown;
    }

    public static void showInsuffFunds()
    {
        message("InsuffFunds", "Not enough FlipCoins").AddComponent<ConnectionIssueScript>();
    }

    public static void SpawnExitMessage()
    {
        message("ExitMessage", "Thanks for playing Flip It").AddComponent<ExitMessageScript>();
    }

    static void flipped(int flips, string leaderboard)
    {
        // A second call while prevFlipped is still true from the first spawns the InaRow object;
        // this method itself never clears the flag.
        if (prevFlipped)
        {
            spawn("InaRow", new Vector3(0f, 1.5f, 0f)).AddComponent<InaRowScript>();
        }
        prevFlipped = true;
        new GameObject("CameraBounce").AddComponent<CameraBounceScript>();
        cameraBoucing = true;
        // Marks when the camera bounce began, for code that times it.
        bounceStart = Time.time;
        if (leaderboard != null)
        {
            // Reports the object's running flip count as its score. The result callback is
            // ignored.
            Social.ReportScore(flips, leaderboard, (bool success) => { });
        }
        // Every successful flip is saved right away.
        saveAllToCloud();
    }

    public static void batteryFlipped() { flipped(batteryFlip, GPGSIds.leaderboard_battery_flip); }
    public static void bottleFlipped() { flipped(bottleFlip, GPGSIds.leaderboard_bottle_flip); }
    public static void cerealboxFlipped() { flipped(cerealboxFlip, GPGSIds.leaderboard_cereal_box_flip); }
    public static void cupFlipped() { flipped(cupFlip, GPGSIds.leaderboard_cup_flip); }
    public static void cylinderFlipped() { flipped(cylinderFlip, GPGSIds.leaderboard_cylinder_flip); }
    /// <summary>
    /// Discus, dumptruck and marker pass no leaderboard, so their flips are counted and saved but
    /// never reported.
    /// </summary>
    public static void discusFlipped() { flipped(discusFlip, null); }
    public static void dumptruckFlipped() { flipped(dumptruckFlip, null); }
    public static void greenbottleFlipped() { flipped(greenbottleFlip, GPGSIds.leaderboard_green_bottle_flip); }
    public static void hammerFlipped() { flipped(hammerFlip, GPGSIds.leaderboard_hammer_flip); }
    public static void markerFlipped() { flipped(markerFlip, null); }
    public static void mugFlipped() { flipped(mugFlip, GPGSIds.leaderboard_mug_flip); }
    public static void stoolFlipped() { flipped(stoolFlip, GPGSIds.leaderboard_stool_flip); }
    public static void stumpFlipped() { flipped(stumpFlip, GPGSIds.leaderboard_stump_flip); }
    public static void teapotFlipped() { flipped(teapotFlip, GPGSIds.leaderboard_teapot_flip); }
    public static void trafficconeFlipped() { flipped(trafficconeFlip, GPGSIds.leaderboard_traffic_cone_flip); }
    public static void waterjugFlipped() { flipped(waterjugFlip, GPGSIds.leaderboard_water_jug_flip); }
    public static void wineFlipped() { flipped(wineFlip, GPGSIds.leaderboard_wine_flip); }
}
