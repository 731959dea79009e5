/*
 * Plays the game through text commands passed to Game.Do, then checks the GlobalScript statics,
 * PlayerPrefs, the active scene and the scene objects. Each test starts from a declined-payment,
 * empty-save relaunch made by the constructor. The small helpers pick and flip the teapot, capture
 * console output, and look objects up by name. Some tests restart the game in the middle with
 * Game.Start, after writing PlayerPrefs, so the relaunch loads those values.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's and GlobalScript's state is shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of shared/JOBS.md as a player plays it from the example, then the rules the jobs rest on.
public class JobTests
{
    /// <summary>
    /// The swipe every flip test here uses as a full-strength throw; the too-weak test shows that
    /// shorter swipes do not count.
    /// </summary>
    const string Flick = "swipe 540 200 540 1700 0.1";

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. The save is wiped
    /// before Game.Start, so the relaunch loads zeros, and purchases decline unless a test turns
    /// TestPays on.
    /// </summary>
    public JobTests()
    {
        UnityPurchasing.TestPays = false;
        PlayerPrefs.DeleteAll();
        Game.Start();
    }

    /// <summary>
    /// Captures everything the commands print. The finally block restores the console even if a
    /// command throws, and Game.Do's return value is ignored.
    /// </summary>
    static string Play(params string[] lines)
    {
        TextWriter console = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        try
        {
            foreach (string line in lines) { Game.Do(line); }
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return output.ToString();
    }

    static string Scene() { return SceneManager.GetActiveScene().name; }

    /// <summary>
    /// Searches EngineHost.Objects directly; the IAPError checks use it to read activeSelf even
    /// after that object is hidden. First throws if no object has the name.
    /// </summary>
    static GameObject Any(string name) { return EngineHost.Objects.First(o => o.name == name); }

    /// <summary>
    /// The wait gives the tap time to load the flip table.
    /// </summary>
    static void PickTeaPot() { Play("tap TeaPot", "wait 2.5"); }

    /// <summary>
    /// In these tests "land 0 0 180" counts as upright for the teapot and "land 0 0 90" as tipped.
    /// </summary>
    static void FlipTeaPot(string landing) { Play(Flick, landing, "wait 3.5"); }

    [Fact]
    public void Launch_OpensTheMenuWithSavedProgress()
    {
        // Written before Game.Start so that the relaunch loads them; the last three are strings,
        // the form in which keepAll reads them.
        PlayerPrefs.SetInt("flipCoins", 55);
        PlayerPrefs.SetInt("mugLocked", 1);
        PlayerPrefs.SetString("containerSelected", "Mug");
        PlayerPrefs.SetString("mp3PlayerTrackNo", "4");
        PlayerPrefs.SetString("musicPaused", "1");
        Game.Start();
        Play("wait 0.1");
        Assert.Equal("menu", Scene());
        Assert.Equal(55, GlobalScript.flipCoins);
        Assert.Equal(1, GlobalScript.mugLocked);
        Assert.Equal("Mug", GlobalScript.containerSelected);
        Assert.Equal(4, GlobalScript.mp3PlayerTrackNo);
        Assert.Equal(1, GlobalScript.musicPaused);
        // Update copies the coin count into the score text, so it reads "55".
        Assert.Equal("55", GameObject.Find("ScoreText").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void Pick_AnUnlockedObjectOpensTheFlipTableWithItSelected()
    {
        PickTeaPot();
        Assert.Equal("cupwars", Scene());
        Assert.Equal("TeaPot", PlayerPrefs.GetString("containerSelected"));
        Assert.NotNull(GameObject.Find("TeaPot"));
        Assert.Null(GameObject.Find("Cup"));
    }

    [Fact]
    public void Pick_ALockedObjectIgnoresTheTap()
    {
        Play("tap Cup", "wait 2.5");
        Assert.Equal("menu", Scene());
        // A lock that is still kinematic shows the Cup stayed locked.
        Assert.True(GameObject.Find("Cup").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void Flip_AnUprightLandingCountsTheFlipAndItsFlipCoin()
    {
        PickTeaPot();
        FlipTeaPot("land 0 0 180");
        Assert.Equal(1, GlobalScript.teapotFlip);
        Assert.Equal(1, GlobalScript.flipCoins);
        Assert.Equal(1, PlayerPrefs.GetInt("teapotFlip"));
        Assert.Equal("FlipIt", GlobalScript.statusPlanesSide);
        Assert.True(GlobalScript.prevFlipped);
        // Unlocks the Cup through the save and relaunches, then checks that a Cup landing at these
        // angles leaves flipAmount at 0.
        PlayerPrefs.SetInt("cupLocked", 1);
        Game.Start();
        Play("tap Cup", "wait 2.5", Flick, "land 359 0 1");
        Assert.Equal(0f, GlobalScript.flipAmount);
    }

    [Fact]
    public void Flip_TooWeakASwipeShowsTheSignAndCountsNothing()
    {
        PickTeaPot();
        Play("swipe 540 300 560 340 0.1");
        Assert.True(GlobalScript.showSwipeTooSmall);
        Assert.Equal("Wait", GlobalScript.statusPlanesSide);
        Play("wait 3.5");
        Assert.Equal(0, GlobalScript.teapotFlip);
        Assert.Equal(0, GlobalScript.flipCoins);
        Assert.False(GlobalScript.showSwipeTooSmall);
        // too weak for the cup and the cone, though not under 0.5: back after half the wait too
        PlayerPrefs.SetInt("cupLocked", 1);
        PlayerPrefs.SetInt("trafficconeLocked", 1);
        Game.Start();
        // Each of these weaker swipes is checked only for the status being back to "FlipIt" after
        // 1.6 seconds.
        Play("tap Cup", "wait 2.5", "swipe 540 300 540 650 0.1", "wait 1.6");
        Assert.Equal("FlipIt", GlobalScript.statusPlanesSide);
        Play("tap Back", "wait 3", "tap TrafficCone", "wait 2.5", "swipe 540 300 540 810 0.1", "wait 1.6");
        Assert.Equal("FlipIt", GlobalScript.statusPlanesSide);
    }

    [Fact]
    public void Flip_AStrongLeftwardSwipeIsNotTooWeak()
    {
        PlayerPrefs.SetInt("bottleLocked", 1);
        Game.Start();
        PickTeaPot();
        // The end point lies to the left of the start; the object still leaves kinematic mode, so
        // the throw went ahead.
        Play("swipe 600 200 540 860 0.1");
        Assert.False(GlobalScript.showSwipeTooSmall);
        Assert.False(GameObject.Find("TeaPot").GetComponent<Rigidbody>().isKinematic);
        Play("wait 3.5", "tap Back", "wait 3", "tap bottle", "wait 2.5", "swipe 600 200 540 860 0.1");
        Assert.False(GlobalScript.showSwipeTooSmall);
        Assert.False(GameObject.Find("bottle").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void Flip_ATippedLandingEndsTheStreakAndCountsNothing()
    {
        PickTeaPot();
        FlipTeaPot("land 0 0 180");
        FlipTeaPot("land 0 0 90");
        // The tipped landing clears the streak, while the first flip's count and coin remain.
        Assert.False(GlobalScript.prevFlipped);
        Assert.Equal(1, GlobalScript.teapotFlip);
        Assert.Equal(1, GlobalScript.flipCoins);
    }

    [Fact]
    public void Flip_TwoInARowBringTheInARowObject()
    {
        PickTeaPot();
        FlipTeaPot("land 0 0 180");
        Assert.Null(GameObject.Find("InaRow"));
        // The second upright flip in a row brings InaRow, which the first one did not.
        Play(Flick, "land 0 0 180", "wait 3.1");
        Assert.NotNull(GameObject.Find("InaRow"));
        Assert.Equal(2, GlobalScript.teapotFlip);
    }

    [Fact]
    public void Flip_AnObjectThatFallsOffTheTableIsAMissAndGoesBack()
    {
        PickTeaPot();
        Vector3 place = GameObject.Find("TeaPot").transform.position;
        // No land command follows the flick, and after one second nothing has been counted.
        Play(Flick, "wait 1");
        Assert.Equal(0, GlobalScript.teapotFlip);
        Assert.Equal("FlipIt", GlobalScript.statusPlanesSide);
        Play("wait 3");
        Assert.Equal(place, GameObject.Find("TeaPot").transform.position);
    }

    [Fact]
    public void Unlock_TakesThePriceUnlocksAndTheReopenedMenuDropsTheLock()
    {
        // Earns coins from a 15-second ad and then spends them on the mug's lock. The 10 coins
        // left show that the price was taken.
        Play("tap GetCoins", "wait 2", "click ad15sec", "click backToMain", "wait 0.1", "tap mugLock", "wait 1");
        Assert.Equal(10, GlobalScript.flipCoins);
        Assert.Equal(1, GlobalScript.mugLocked);
        Assert.Equal(1, PlayerPrefs.GetInt("mugLocked"));
        Assert.False(GameObject.Find("mugLock").GetComponent<Rigidbody>().isKinematic);
        Play("click PlayGame", "wait 0.1", "tap Back", "wait 3");
        Assert.Equal("menu", Scene());
        // The reopened menu's Start frees the mug's lock again, while the Cup's, still locked,
        // stays kinematic.
        Assert.False(GameObject.Find("mugLock").GetComponent<Rigidbody>().isKinematic);
        Assert.True(GameObject.Find("cupLock").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void Unlock_WithTooFewFlipCoinsShowsTheMessageAndTakesNothing()
    {
        // With no coins the unlock fails, so the lock, the flag and the coins stay as they were.
        Play("tap mugLock", "wait 0.1");
        Assert.NotNull(GameObject.Find("InsuffFunds"));
        Assert.Equal(0, GlobalScript.flipCoins);
        Assert.Equal(0, GlobalScript.mugLocked);
        Assert.True(GameObject.Find("mugLock").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void GetCoins_TheBoxOpensTheGetCoinsScene()
    {
        Play("tap GetCoins", "wait 2");
        Assert.Equal("getCoins", Scene());
    }

    [Fact]
    public void Buy_UnpaidShowsTheErrorWithItsReasonAndClearsLoading()
    {
        Play("tap GetCoins", "wait 2", "click buy1000coins");
        Assert.True(Any("IAPError").activeSelf);
        // The message names the product and the reason for the declined payment.
        Assert.Equal("Unable to Purchase 'coins1000'. Reason: PaymentDeclined", GameObject.Find("IAPMessage").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(GlobalScript.loading);
        Assert.Equal(0, GlobalScript.flipCoins);
        Play("click IAPError");
        Assert.False(Any("IAPError").activeSelf);
    }

    [Fact]
    public void Buy_PaidCreditsThePackAndSavesNoAds()
    {
        Play("tap GetCoins", "wait 2");
        // Turned on only after the scene opens, so only this purchase succeeds.
        UnityPurchasing.TestPays = true;
        Play("click buy3000coins");
        Assert.Equal(3000, GlobalScript.flipCoins);
        Assert.NotNull(GameObject.Find("FlipCoin"));
        Play("tap RemoveAds");
        Assert.Equal(1, GlobalScript.noAds);
        Assert.Equal(1, PlayerPrefs.GetInt("noAds"));
        // The ad status turns to no rotation right after the purchase, without a scene reload.
        Assert.Equal(Quaternion.identity, GameObject.Find("AdStatus").transform.rotation);
    }

    [Fact]
    public void Buy_RestoringPurchasesIsNotSupportedHere()
    {
        string printed = Play("tap GetCoins", "wait 2", "click RestorePurchases");
        // The reason names the platform Application.platform reports, which is Android here.
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", printed);
    }

    [Fact]
    public void Ad_WatchedCreditsItsFlipCoins()
    {
        Play("tap GetCoins", "wait 2", "click ad30sec");
        // A 30-second ad credits 100 coins, saves them and shows a flying coin.
        Assert.Equal(100, GlobalScript.flipCoins);
        Assert.Equal(100, PlayerPrefs.GetInt("flipCoins"));
        Assert.NotNull(GameObject.Find("FlipCoin"));
    }

    [Fact]
    public void Stats_LeaderboardsListTheScoresReported()
    {
        PickTeaPot();
        FlipTeaPot("land 0 0 180");
        Play("tap Back", "wait 3", "tap Stats", "wait 2.5");
        Assert.Equal("stats", Scene());
        // The teapot's one flip was reported as its score and is listed under its leaderboard id.
        Assert.Contains("LEADERBOARD_TEAPOT_FLIP_ID: 1", Play("tap Leaderboards"));
    }

    [Fact]
    public void Back_TheBoxesAndButtonsOpenTheMenuOrTheFlipTable()
    {
        PickTeaPot();
        Play("tap Back", "wait 3");
        Assert.Equal("menu", Scene());
        Play("click PlayGame", "wait 0.1");
        Assert.Equal("cupwars", Scene());
        Play("tap GetCoins", "wait 2", "click backToMain", "wait 0.1");
        Assert.Equal("menu", Scene());
        Play("tap Stats", "wait 2.5", "click BackToMenu", "wait 0.1");
        Assert.Equal("menu", Scene());
    }

    [Fact]
    public void Music_TheMp3PlayerMovesToTheNextTrackAndWrapsAfterEight()
    {
        PickTeaPot();
        Play("tap mp3Player");
        // Starting from track 1, one tap gives track 2. Seven more taps make 2 + 7 = 9, which
        // wraps to 1 after eight tracks, and 61 seconds of play then move on one track.
        Assert.Equal(2, GlobalScript.mp3PlayerTrackNo);
        Assert.Equal("No Worse For The Wear", GameObject.Find("SongTitle").GetComponent<TextMesh>().text);
        Assert.Equal("2", PlayerPrefs.GetString("mp3PlayerTrackNo"));
        Play(Enumerable.Repeat("tap mp3Player", 7).ToArray());
        Assert.Equal(1, GlobalScript.mp3PlayerTrackNo);
        Play("wait 61");
        Assert.Equal(2, GlobalScript.mp3PlayerTrackNo);
    }

    [Fact]
    public void Music_PauseAndMuteToggleAndAreSaved()
    {
        PickTeaPot();
        Play("tap pauseMusic");
        Assert.Equal(1, GlobalScript.musicPaused);
        Assert.Equal("1", PlayerPrefs.GetString("musicPaused"));
        Assert.Equal("Play Music", GameObject.Find("pauseText").GetComponent<TextMesh>().text);
        // While paused, 61 seconds do not advance the track.
        Play("wait 61");
        Assert.Equal(1, GlobalScript.mp3PlayerTrackNo);
        Play("tap pauseMusic");
        Assert.Equal(0, GlobalScript.musicPaused);
        Play("tap mute");
        Assert.Equal("yes", PlayerPrefs.GetString("muted"));
        Assert.True(AudioListener.pause);
        Assert.True(GameObject.Find("muteCylinder").GetComponent<Renderer>().enabled);
        // After a relaunch the saved "muted" value comes back, and the listener starts paused.
        Game.Start();
        PickTeaPot();
        Assert.Equal("yes", GlobalScript.allMuted);
        Assert.True(AudioListener.pause);
        Play("tap mute");
        Assert.Equal("no", PlayerPrefs.GetString("muted"));
    }

    [Fact]
    public void Exit_TheExitBoxAndQuitGameQuit()
    {
        // The Exit box shows the message first; the quit lands on the next wait, where Game.Do
        // returns false.
        Play("tap Exit", "wait 3");
        Assert.NotNull(GameObject.Find("ExitMessage"));
        Assert.False(EngineHost.quit);
        Assert.False(Game.Do("wait 3"));
        Game.Start();
        // After a fresh start, the QuitGame button also ends the loop.
        Assert.False(Game.Do("click QuitGame"));
    }
}
