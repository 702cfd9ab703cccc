/*
 * Plays the game through its own scenes, one scenario per test, each in a fresh process started by
 * Fresh.Elsewhere so that counts, version, singletons and PlayerPrefs begin clean. Tests move time
 * with Host.Run and Host.Frame, act through Fresh.Pop, Fresh.Press and Host.Click, and check drawn
 * lines, UI text, the caught log and PlayerPrefs. A check that needs the next start of the game
 * runs a private method through Fresh.Run, passing the first run's prefs path so the saved state
 * carries over while everything else is loaded anew. The seed given to Fresh.Start fixes the
 * rolls, so several counts and layouts here hold only for that seed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>
/// One short test a job, through the start's own scenes.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Buys Pro from the game-over screen, with the store made to pay by the test's own call.
    /// </summary>
    private static void BuyPro()
    {
        // Needs a round already running in GameScene. Pays is set before the press, so this
        // purchase succeeds, unlike the declined one in BuyingPro. The 0.6 s run is the same
        // settling time Fresh.GameOver gives the game-over screen, so that ProContinue is taken.
        Fresh.GameOver();
        StoreStandIn.Pays = true;
        Fresh.Press("Pro");
        Host.Run(0.6f);
        Fresh.Press("ProContinue");
    }

    [Fact]
    public void Splash()
    {
        // In the default load context Elsewhere runs this same method in a fresh process and
        // returns true, so the outer call stops here and the body below runs only inside the fresh
        // one.
        if (Fresh.Elsewhere(this)) return;
        // The prefs path is kept so that SplashAfterPro reads the same file after the purchase.
        string prefs = Fresh.Start("Splash");
        Host.Run(0.9f);
        // Music must not start before 0.9 s; by 1.1 s it plays looped, and the ads are set up by
        // then.
        Assert.False(Fresh.Drawn("playing BGMusic"));
        Host.Run(0.2f);
        Assert.True(Fresh.Drawn("playing BGMusic looped"));
        Assert.True(Advertisement.isInitialized);
        Assert.True(AdControler.Instance.IsInterstitialAddsLoaded());
        Host.Run(1f);
        // Home is active by 2.1 s in all (0.9 + 0.2 + 1), and Tutorial by 3.2 s.
        Assert.Equal("Home", Host.ActiveScene);
        Host.Run(1.1f);
        Assert.Equal("Tutorial", Host.ActiveScene);

        // Going straight to GameScene skips the tutorial, so BuyPro can reach a game over; the
        // purchase is saved to the prefs file that the next start reads.
        Host.LoadScene("GameScene");
        BuyPro();
        Fresh.Run(this, nameof(SplashAfterPro), prefs);
    }

    private void SplashAfterPro(string prefs)
    {
        // Same prefs file as the purchase, so the game starts as Pro, and one frame is enough for
        // the ad setup to be skipped.
        Fresh.Start("Splash", prefs);
        Host.Frame();
        Assert.Equal(GameVersion.Pro, GamePlayVersion.GetGameVersion());
        Assert.False(Advertisement.isInitialized);
        Assert.False(AdControler.Instance.IsInterstitialAddsLoaded());
    }

    [Fact]
    public void AndroidSplash()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("SplashAndroid");
        Host.Run(2.9f);
        // The trailing space makes StartsWith match a line for the object of exactly that name,
        // not one whose name merely begins with it.
        Assert.True(Fresh.Drawn("Logo "));
        Assert.False(Fresh.Drawn("Hand1 "));
        // Between 2.9 s and 3.1 s the logo gives way to both hands and the icon; Home follows by
        // 8.1 s.
        Host.Run(0.2f);
        Assert.False(Fresh.Drawn("Logo "));
        Assert.True(Fresh.Drawn("Hand1 ") && Fresh.Drawn("Hand2 ") && Fresh.Drawn("Icon "));
        Host.Run(5f);
        Assert.Equal("Home", Host.ActiveScene);
    }

    [Fact]
    public void Tutorial()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("Tutorial");
        // True while no floor is broken, that is, while every Floor keeps its collider on.
        System.Func<bool> intact = () => Host.FindAll<Floor>().TrueForAll(floor => floor.GetComponent<BoxCollider2D>().enabled);

        // The tutorial freezes every bubble while a hint is up, which is what Fresh.Paused checks;
        // popping the single tripple leaves a single, a double and a single, in that order.
        Assert.True(Fresh.Until(Fresh.Paused, 10f));
        Assert.True(Fresh.Drawn("TrippleHint"));
        Fresh.Pop(Fresh.Bubbles()[0]);
        Assert.Equal(new[] { BubbleType.Single, BubbleType.Double, BubbleType.Single }, Fresh.Bubbles().ConvertAll(bubble => bubble.CurrentBubbleType));

        Assert.True(Fresh.Until(Fresh.Paused, 10f));
        Assert.True(Fresh.Drawn("DoubleHint"));
        // The double splits in two, so with the two singles already there, four singles remain.
        Fresh.Pop(Fresh.Bubbles().Find(bubble => bubble.CurrentBubbleType == BubbleType.Double));
        Assert.Equal(4, Fresh.Bubbles().FindAll(bubble => bubble.CurrentBubbleType == BubbleType.Single).Count);

        Assert.True(Fresh.Until(Fresh.Paused, 10f));
        // The bubble to pop is the one whose animator last got the Blink trigger.
        Bubble highlighted = Fresh.Bubbles().Find(bubble => bubble.CurrentAnimator.LastTrigger == "Blink");
        Fresh.Pop(highlighted);
        Assert.False(highlighted.IsActive);
        Assert.True(Fresh.Drawn("ClearHint"));
        Fresh.PopAll(bubble => true);
        Assert.Empty(Fresh.Bubbles());
        // Clearing the board must not have broken a floor.
        Assert.True(intact());

        Assert.True(Fresh.Until(() => Fresh.Shown("Slack"), 10f));
        Fresh.Press("Slack");
        Fresh.PopAll(bubble => true);
        Assert.Empty(Fresh.Bubbles());

        Assert.True(Fresh.Until(() => Fresh.Shown("Wiper"), 10f));
        // The wiper step waits for six bubbles, and the button clears all of them at once.
        Assert.Equal(6, Fresh.Bubbles().Count);
        Fresh.Press("Wiper");
        Assert.Empty(Fresh.Bubbles());
        Assert.True(intact());

        Assert.True(Fresh.Until(() => Fresh.Drawn("HUDTutorialOverlay"), 2f));
        // Four taps half a second apart on the overlay move on to the game, which is active from
        // the next frame.
        for (int tap = 0; tap < 4; tap++)
        {
            Host.Run(0.5f);
            Host.Click(960f, 540f);
        }
        Host.Frame();
        Assert.Equal("GameScene", Host.ActiveScene);
    }

    [Fact]
    public void RoundStart()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Host.Frame();
        // A free round starts with 3 lives, 2 slacks, 2 wipers and zero score and pops.
        Assert.Equal(new[] { "3", "2", "2", "0", "0" }, new[] { "LivesValue", "SlacksValue", "WipersValue", "ScoreValue", "PopsValue" }.Select(Fresh.Text));
        Host.Run(2.4f);
        // The intro is still up at 2.4 s with no bubble yet; within the next 0.2 s one bubble
        // arrives and the intro goes.
        Assert.True(Fresh.Shown("Intro"));
        Assert.Empty(Fresh.Bubbles());
        Assert.True(Fresh.Until(() => Fresh.Bubbles().Count > 0, 0.2f));
        Assert.False(Fresh.Shown("Intro"));
        Bubble first = Assert.Single(Fresh.Bubbles());
        // The first bubble is always a tripple dropped at (0, 5).
        Assert.Equal(BubbleType.Tripple, first.CurrentBubbleType);
        Assert.Equal(0f, first.transform.position.x);
        Assert.Equal(5f, first.transform.position.y);
    }

    [Fact]
    public void FloorsAndLives()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        // A bubble that reaches a floor breaks it: the collider and sprite go off and the particle
        // effect comes on.
        Assert.True(Fresh.Until(() => Host.FindAll<Floor>().Exists(floor => !floor.GetComponent<BoxCollider2D>().enabled), 10f));
        Floor broken = Host.FindAll<Floor>().Find(floor => !floor.GetComponent<BoxCollider2D>().enabled);
        Assert.True(broken.ParticleEffect.activeSelf);
        Assert.False(broken.FloorObject.GetComponent<SpriteRenderer>().enabled);
        float brokenAt = Time.time;
        // Losing a life follows within 5 s and draws the exit effect.
        Assert.True(Fresh.Until(() => Fresh.Text("LivesValue") == "2", 5f));
        Assert.True(Fresh.Drawn("BubbleExit(Clone)"));
        Assert.True(Fresh.Until(() => broken.GetComponent<BoxCollider2D>().enabled, 11f));
        // The floor comes back about 10.5 s after it broke, checked within a window of 10.4 to
        // 10.6 s.
        Assert.InRange(Time.time - brokenAt, 10.4f, 10.6f);
        Assert.True(broken.FloorObject.GetComponent<SpriteRenderer>().enabled);

        Assert.True(Fresh.Until(() => Fresh.Bubbles().Exists(bubble => bubble.CurrentBubbleType == BubbleType.Single)));
        // The 0.2 s wait lets the new single leave the spot where it appeared before the tap; a
        // single is worth 10.
        Host.Run(0.2f);
        Fresh.Pop(Fresh.Bubbles().Find(bubble => bubble.CurrentBubbleType == BubbleType.Single));
        Assert.Equal("10", Fresh.Text("ScoreValue"));
        Fresh.GameOver();
        // The round ends at zero lives; with no other pops, 10 is both the current and the saved
        // best score.
        Assert.Equal(0, GameLifeCount.GetCurrentGameLifeCount());
        Assert.Equal("10", Fresh.Text("CurrentScore"));
        Assert.Equal("10", Fresh.Text("BestScore"));
        Assert.Equal(10, PlayerPrefs.GetInt("BestGameScore"));

        Fresh.Press("Restart");
        Fresh.GameOver();
        // After a restart with no pops, the best score and its saved value stay at 10.
        Assert.Equal("0", Fresh.Text("CurrentScore"));
        Assert.Equal("10", Fresh.Text("BestScore"));
        Assert.Equal(10, PlayerPrefs.GetInt("BestGameScore"));
    }

    [Fact]
    public void Slack()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Assert.True(Fresh.Until(() => Fresh.Bubbles().Count > 0));
        // A slack halves the time scale and uses one of the two slacks.
        Fresh.Press("Slack");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal("1", Fresh.Text("SlacksValue"));
        // Matches a bubble only if no Slack bubble lies within 1.5 units of it, so a tap never
        // takes the slack offer; a bubble 1.0 away from a Slack bubble is skipped, one 2.0 away is
        // taken.
        Predicate<Bubble> clearOfSlack = bubble => Fresh.Bubbles().TrueForAll(other => other.CurrentBubbleType != BubbleType.Slack || (other.transform.position - bubble.transform.position).magnitude > 1.5f);
        Fresh.PopAll(clearOfSlack, 300);
        Assert.Empty(Fresh.Bubbles());
        Host.Frame();
        // Slow motion ends on the frame after the board clears, and the slack count stays 1
        // because no slack offer was popped.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("1", Fresh.Text("SlacksValue"));

        Fresh.Press("Slack");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal("0", Fresh.Text("SlacksValue"));
        // With no slacks left the button stops taking presses.
        Assert.Equal("refused: Slack is not interactable", Host.Press("Slack"));
    }

    [Fact]
    public void Wiper()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Assert.True(Fresh.Until(() => Fresh.Bubbles().Count > 0));
        Fresh.Pop(Fresh.Bubbles()[0]);
        // Popping the first bubble, a tripple, leaves three bubbles.
        Assert.Equal(3, Fresh.Bubbles().Count);
        Fresh.Press("Wiper");
        Assert.Empty(Fresh.Bubbles());
        Assert.Equal("1", Fresh.Text("WipersValue"));
        // No bubble for 0.95 s after the wipe, then exactly one by 1.05 s, and it is a slack or a
        // wiper offer.
        Host.Run(0.95f);
        Assert.Empty(Fresh.Bubbles());
        Host.Run(0.1f);
        Bubble next = Assert.Single(Fresh.Bubbles());
        Assert.Contains(next.CurrentBubbleType, new[] { BubbleType.Slack, BubbleType.Wipper });

        Fresh.Press("Wiper");
        Assert.Equal("0", Fresh.Text("WipersValue"));
        Assert.Equal("refused: Wiper is not interactable", Host.Press("Wiper"));
    }

    [Fact]
    public void Popping()
    {
        if (Fresh.Elsewhere(this)) return;
        // Seed 20 gives the rolls below; the wiper press at 1 s clears the first drop so the
        // tripple comes from a clean board.
        Fresh.Start("GameScene", null, 20);
        Host.Run(1f);
        Fresh.Press("Wiper");
        Assert.True(Fresh.Until(() => Fresh.Bubbles().Exists(bubble => bubble.CurrentBubbleType == BubbleType.Tripple)));
        Fresh.Pop(Fresh.Bubbles()[0]);
        Assert.Equal(3, Fresh.Bubbles().Count);
        // Points per pop: tripple 20, double 15 (35 - 20), single 10 (45 - 35).
        Assert.Equal("20", Fresh.Text("ScoreValue"));
        Host.Run(0.6f);
        Fresh.Pop(Fresh.Bubbles().Find(bubble => bubble.CurrentBubbleType == BubbleType.Double));
        Assert.Equal(4, Fresh.Bubbles().Count);
        Assert.Equal("35", Fresh.Text("ScoreValue"));
        Host.Run(0.6f);
        Fresh.Pop(Fresh.Bubbles().Find(bubble => bubble.CurrentBubbleType == BubbleType.Single));
        Assert.Equal("45", Fresh.Text("ScoreValue"));
        // Three pops but a count of 1, so the pops count holds only the single, the pop that left
        // no bubble behind.
        Assert.Equal("1", Fresh.Text("PopsValue"));

        List<BubbleType> popped = new List<BubbleType>();
        // Types above Tripple are the offer bubbles; with this seed exactly two are on the board.
        foreach (Bubble offer in Fresh.Bubbles().FindAll(bubble => bubble.CurrentBubbleType > BubbleType.Tripple))
        {
            int[] before = { GameLifeCount.GetCurrentGameLifeCount(), GameWiperCount.GetCurrentGameWiperCount(), GameSlackCount.GetCurrentGameSlackCount() };
            BubbleType type = offer.CurrentBubbleType;
            Fresh.Pop(offer);
            Assert.False(offer.IsActive);
            int[] after = { GameLifeCount.GetCurrentGameLifeCount(), GameWiperCount.GetCurrentGameWiperCount(), GameSlackCount.GetCurrentGameSlackCount() };
            // The arrays are indexed by type - BubbleType.Life, so they follow the enum order from
            // Life: lives, wipers, slacks; an offer one step after Life is checked against the
            // wiper count, and each offer adds exactly one.
            Assert.Equal(1, after[type - BubbleType.Life] - before[type - BubbleType.Life]);
            popped.Add(type);
        }
        Assert.Equal(2, popped.Count);

        Fresh.Run(this, nameof(PoppingInAReloadedScene));
    }

    /// <summary>
    /// A pop is handled once, by the loaded scene's bubble controller.
    /// </summary>
    private void PoppingInAReloadedScene()
    {
        Fresh.Start("GameScene");
        // Loading GameScene a second time leaves one loaded scene; a tripple pop scoring 20 rather
        // than 40 shows it was counted once.
        Host.LoadScene("GameScene");
        Assert.True(Fresh.Until(() => Fresh.Bubbles().Count > 0));
        Fresh.Pop(Fresh.Bubbles()[0]);
        Assert.Equal(3, Fresh.Bubbles().Count);
        Assert.Equal("20", Fresh.Text("ScoreValue"));
    }

    [Fact]
    public void Obstacles()
    {
        if (Fresh.Elsewhere(this)) return;
        // Seed 3 gives a layout with both obstacles within the bounds below.
        Fresh.Start("GameScene", null, 3);
        Host.Frame();
        // The target is the first word after TargetBlastCount in the caught log, so a line reading
        // TargetBlastCount 12 followed by more text gives 12.
        int target = int.Parse(Fresh.Log.ToString().Split("TargetBlastCount")[1].Trim().Split(' ')[0]);
        ObstacleConrtroller obstacles = Fresh.The<ObstacleConrtroller>();
        List<Behaviour> all = new List<Behaviour> { obstacles.BubbleStaticSplitter1, obstacles.BubbleStaticBouncer1 };
        Func<Behaviour> shown = () => all.Find(obstacle => obstacle.GetComponent<Collider2D>().enabled);
        List<string> kinds = new List<string>();
        // Two layouts in a row; an obstacle is shown when its collider is on.
        for (int layout = 0; layout < 2; layout++)
        {
            for (int tries = 0; shown() == null; tries++)
            {
                Assert.True(tries < 100);
                // Plain bubbles (up to Tripple) are popped until an obstacle shows; the first must
                // come by the target pop count, the second within three pops after that.
                Assert.True(int.Parse(Fresh.Text("PopsValue")) < target + layout * 3);
                Bubble plain = Fresh.Bubbles().Find(bubble => bubble.CurrentBubbleType <= BubbleType.Tripple);
                Host.Run(0.2f);
                // The bubble may already be gone after the 0.2 s wait, hence the IsActive check.
                if (plain != null && plain.IsActive) Fresh.Pop(plain);
                Host.Run(0.5f);
            }
            Behaviour obstacle = shown();
            Assert.True(obstacle.GetComponent<SpriteRenderer>().enabled);
            if (layout == 0) Assert.Equal(target.ToString(), Fresh.Text("PopsValue"));
            int count = 0, score = 0;
            Assert.True(Fresh.Until(() =>
            {
                // Count and score are taken on every frame while the obstacle is up, so they hold
                // the last values before it went away.
                if (!obstacle.GetComponent<Collider2D>().enabled) return true;
                count = Fresh.Bubbles().Count;
                score = GameScore.GetCurrentScore();
                return false;
            }, 60f));
            Assert.False(obstacle.GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(score, GameScore.GetCurrentScore());
            // Removing the obstacle scores nothing; a splitter adds one bubble, a bouncer none.
            Assert.Equal(obstacle is BubbleStaticSplitter ? count + 1 : count, Fresh.Bubbles().Count);
            kinds.Add(obstacle.GetType().Name);
        }
        // The two layouts show one obstacle of each kind, in either order.
        Assert.Equal(new[] { "BubbleStaticBouncer", "BubbleStaticSplitter" }, kinds.OrderBy(kind => kind));
    }

    [Fact]
    public void Restart()
    {
        if (Fresh.Elsewhere(this)) return;
        // 1.1 s on the splash is enough for the ads to be set up before the game starts.
        Fresh.Start("Splash");
        Host.Run(1.1f);
        Host.LoadScene("GameScene");
        Fresh.GameOver();
        Fresh.Press("Restart");
        // The first restart starts the round at once.
        Fresh.RoundStarted();

        Fresh.GameOver();
        Fresh.Press("Restart");
        // The second restart shows an interstitial, and the intro waits until the next frame.
        Assert.Contains("AdMob: showing interstitial", Fresh.Log.ToString());
        Assert.False(Fresh.Shown("Intro"));
        Host.Frame();
        Fresh.RoundStarted();

        Fresh.GameOver();
        Fresh.Press("Restart");
        // The third restart brings the share screen instead of a round.
        Assert.True(Fresh.Shown("ShareScreen"));
        Assert.False(Fresh.Shown("Intro"));

        Fresh.Run(this, nameof(RestartWithoutInterstitial));
        Fresh.Run(this, nameof(RestartInPro));
    }

    private void RestartWithoutInterstitial()
    {
        Fresh.Start("Splash");
        // Emptying the interstitial ID after Start but before the splash runs leaves no
        // interstitial to show.
        AdControler.Instance.AddSettings.AndroidAddMobInterstitialID = string.Empty;
        Host.Run(1.1f);
        Host.LoadScene("GameScene");
        Fresh.GameOver();
        Fresh.Press("Restart");
        Fresh.GameOver();
        Fresh.Press("Restart");
        // The second restart then falls back to the video ad and the round still starts.
        Assert.Contains("Unity Ads: showing the video ad", Fresh.Log.ToString());
        Fresh.RoundStarted();
    }

    private void RestartInPro()
    {
        Fresh.Start("Splash");
        Host.Run(1.1f);
        Host.LoadScene("GameScene");
        BuyPro();
        // BuyPro used the first game over, so the loop covers the second and third: in Pro there
        // is no Pro button, no ad and no share screen, and each restart starts the round.
        for (int count = 2; count <= 3; count++)
        {
            Fresh.GameOver();
            Assert.False(Fresh.Shown("Pro"));
            Fresh.Press("Restart");
            Fresh.RoundStarted();
        }
        Assert.DoesNotContain("AdMob: showing", Fresh.Log.ToString());
        Assert.DoesNotContain("Unity Ads: showing", Fresh.Log.ToString());
    }

    /// <summary>
    /// Plays to the third game over, whose restart brings the share screen.
    /// </summary>
    private static void ShareScreen()
    {
        // Needs a running round; the 0.6 s run lets the share screen take input.
        for (int count = 1; count <= 3; count++)
        {
            Fresh.GameOver();
            Fresh.Press("Restart");
        }
        Assert.True(Fresh.Shown("ShareScreen"));
        Host.Run(0.6f);
    }

    [Fact]
    public void FacebookShare()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        ShareScreen();
        Fresh.Press("ShareContinue");
        Host.Run(0.3f);
        string log = Fresh.Log.ToString();
        // Continue initialises the share service, logs in with these permissions, shares with the
        // game's title, and then starts the round.
        Assert.Contains("Facebook: initialised", log);
        Assert.Contains("Facebook: logged in with public_profile,email,user_friends", log);
        Assert.Contains("Facebook: shared https://facebook.com/bubblepop as \"Bubble Pop\"", log);
        Fresh.RoundStarted();

        Fresh.GameOver();
        // Offline, Share still starts the round, but the count of share lines in the log stays the
        // same.
        Application.internetReachability = NetworkReachability.NotReachable;
        Fresh.Press("Share");
        Fresh.RoundStarted();
        Assert.Equal(log.Split("Facebook: shared").Length, Fresh.Log.ToString().Split("Facebook: shared").Length);

        Fresh.Run(this, nameof(FacebookShareCancelled));
        Fresh.Run(this, nameof(FacebookShareWithoutImage));
        Fresh.Run(this, nameof(FacebookShareInAReloadedScene));
    }

    private void FacebookShareCancelled()
    {
        Fresh.Start("GameScene");
        ShareScreen();
        // Cancelling starts the round without touching the share service.
        Fresh.Press("ShareCancel");
        Fresh.RoundStarted();
        Assert.DoesNotContain("Facebook:", Fresh.Log.ToString());
    }

    /// <summary>
    /// Settings that leave the image address at its empty default share with no picture.
    /// </summary>
    private void FacebookShareWithoutImage()
    {
        Fresh.Start("GameScene");
        FacebookController facebook = Fresh.The<FacebookController>();
        // The change is made on the scene's controller, then the copy made after it is what
        // GameSceneController uses for the share.
        facebook.FBSettings.FacebookImageURL = string.Empty;
        Fresh.The<GameSceneController>().FacebookController = UnityEngine.Object.Instantiate(facebook);
        ShareScreen();
        Fresh.Press("ShareContinue");
        Host.Run(0.3f);
        Assert.Contains("Facebook: shared https://facebook.com/bubblepop", Fresh.Log.ToString());
        Fresh.RoundStarted();
    }

    /// <summary>
    /// A share result reaches only the loaded scene's controller, not the one destroyed with the
    /// scene before.
    /// </summary>
    private void FacebookShareInAReloadedScene()
    {
        Fresh.Start("GameScene");
        // The first GameScene is replaced; the log must show no coroutine failure once the share
        // result comes back.
        Host.LoadScene("GameScene");
        ShareScreen();
        Fresh.Press("ShareContinue");
        Host.Run(0.3f);
        Fresh.RoundStarted();
        Assert.DoesNotContain("Coroutine couldn't be started", Fresh.Log.ToString());
    }

    [Fact]
    public void BuyingPro()
    {
        if (Fresh.Elsewhere(this)) return;
        string prefs = Fresh.Start("GameScene");
        Fresh.GameOver();
        // Without Pays the store declines, the round restarts, and the game stays Free.
        Fresh.Press("Pro");
        Assert.True(Fresh.Shown("ProScreen"));
        Host.Run(0.6f);
        Fresh.Press("ProContinue");
        Assert.Contains("Unity IAP: purchase of com.bubbleworks.bubblepop.pro declined", Fresh.Log.ToString());
        Fresh.RoundStarted();
        Assert.Equal(GameVersion.Free, GamePlayVersion.GetGameVersion());

        Fresh.GameOver();
        Fresh.Press("Pro");
        Host.Run(0.6f);
        // Restore is pressed with the platform set to iPhone; with nothing bought the heading
        // reads Nothing To Restore after 0.2 s and the round starts 1.5 s later.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Fresh.Press("Restore");
        Host.Run(0.2f);
        Assert.Equal("Nothing To Restore", Fresh.Text("InAppHeading"));
        Host.Run(1.5f);
        Fresh.RoundStarted();
        Fresh.Press("ProCancel");
        Fresh.RoundStarted();

        Fresh.GameOver();
        Fresh.Press("Pro");
        Host.Run(0.6f);
        // Offline, Continue shows the message panel with its network heading instead of buying.
        Application.internetReachability = NetworkReachability.NotReachable;
        Fresh.Press("ProContinue");
        Assert.True(Fresh.Shown("InAppMsg"));
        Assert.Equal(" Network Failer", Fresh.Text("InAppHeading"));
        Host.Run(1.5f);
        Fresh.RoundStarted();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        BuyPro();
        Assert.Equal(GameVersion.Pro, GamePlayVersion.GetGameVersion());
        Fresh.RoundStarted();
        // A Pro round starts with 5 lives, 4 slacks and 4 wipers.
        Assert.Equal(new[] { "5", "4", "4" }, new[] { "LivesValue", "SlacksValue", "WipersValue" }.Select(Fresh.Text));
        Fresh.Run(this, nameof(SplashAfterPro), prefs);
    }

    [Fact]
    public void Background()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Host.Frame();
        // With nothing saved the first background is used and its tick is shown.
        Assert.Equal("Background1", Fresh.The<GameBG>().GameBGImage.sprite.name);
        Fresh.GameOver();
        Assert.True(Fresh.Shown("Tick1"));
        Assert.False(Fresh.Shown("Tick3"));
        Fresh.Press("Tile3");
        Assert.False(Fresh.Shown("Tick1"));
        Assert.True(Fresh.Shown("Tick3"));
        // Choosing a tile moves the tick and saves the choice, which the next round uses.
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedGameBG"));
        Fresh.Press("Restart");
        Assert.Equal("Background3", Fresh.The<GameBG>().GameBGImage.sprite.name);
    }

    [Fact]
    public void Audio()
    {
        if (Fresh.Elsewhere(this)) return;
        string prefs = Fresh.Start("Splash");
        Host.Run(1.1f);
        Host.LoadScene("GameScene");
        // Music is still drawn as looped a minute into the game.
        Host.Run(61f);
        Assert.True(Fresh.Drawn("playing BGMusic looped"));
        Host.Frame();
        Assert.Equal("MusicOn", Fresh.The<AudioButton>().CurrentIcon.sprite.name);
        Fresh.Press("Music");
        // The music button mutes the music and also turns the effects off, both in the icons and
        // in AudioPlayerController.
        Assert.True(Fresh.Drawn("playing BGMusic (muted) looped"));
        Assert.Equal(new[] { "MusicOff", "EffectsOff" }, Host.FindAll<AudioButton>().ConvertAll(button => button.CurrentIcon.sprite.name));
        Assert.Equal(BoolValue.True, AudioPlayerController.Instance.IsEffectMute);
        Fresh.Run(this, nameof(AudioAfterMute), prefs);
    }

    private void AudioAfterMute(string prefs)
    {
        // The mute is saved, so the next start plays muted music from the splash on.
        Fresh.Start("Splash", prefs);
        Host.Run(1.1f);
        Assert.True(Fresh.Drawn("playing BGMusic (muted) looped"));
        Host.LoadScene("GameScene");
        Host.Frame();
        // The effects button unmutes both, turning music and effects back on.
        Fresh.Press("Effects");
        Assert.True(Fresh.Drawn("playing BGMusic looped"));
        Assert.Equal(new[] { "MusicOn", "EffectsOn" }, Host.FindAll<AudioButton>().ConvertAll(button => button.CurrentIcon.sprite.name));
    }

    [Fact]
    public void Leaderboard()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("Splash");
        // Starting from the splash lets sign-in happen before the game.
        Host.Run(1.1f);
        Host.LoadScene("GameScene");
        Assert.True(Fresh.Until(() => Fresh.Bubbles().Count > 0));
        // The first bubble is the tripple, worth 20, so the round's score is at least 20.
        Fresh.Pop(Fresh.Bubbles()[0]);
        Fresh.GameOver();
        Dictionary<string, long> best = new Dictionary<string, long>();
        foreach (string board in new[] { "bubblepop.free.best", "bubblepop.pro.best" })
            Social.LoadScores(board, scores => best[board] = scores.Length == 0 ? -1 : scores[0].value);
        Assert.Equal(GameScore.GetCurrentScore(), best["bubblepop.free.best"]);
        Assert.True(best["bubblepop.free.best"] >= 20);
        // A free game reports only to the free board.
        Assert.Equal(-1, best["bubblepop.pro.best"]);
    }

    [Fact]
    public void AdDemo()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("Demo");
        Host.Frame();
        Assert.True(Fresh.Shown("AdMob") && Fresh.Shown("UnityAd"));
        Fresh.Press("AdMob");
        Assert.Contains("AdMob: showing interstitial", Fresh.Log.ToString());
        // The AdMob button hides while the interstitial shows and is back on the next frame.
        Assert.False(Fresh.Shown("AdMob"));
        Host.Frame();
        Assert.True(Fresh.Shown("AdMob"));
        Fresh.Press("UnityAd");
        Assert.Contains("Unity Ads: showing the video ad", Fresh.Log.ToString());
        Fresh.Run(this, nameof(AdDemoWithoutUnityAds));
    }

    private void AdDemoWithoutUnityAds()
    {
        Fresh.Start("Demo");
        // Without a video ad ID the UnityAd button stays hidden and refuses presses.
        AdControler.Instance.AddSettings.AndroidUnityAddID = string.Empty;
        Host.Frame();
        Assert.True(Fresh.Shown("AdMob"));
        Assert.Equal("refused: UnityAd is hidden", Host.Press("UnityAd"));
    }

    [Fact]
    public void FacebookDemo()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("Demo");
        Host.Frame();
        Fresh.Press("Post");
        Host.Run(0.3f);
        string log = Fresh.Log.ToString();
        // The log shows initialising before logging in, and logging in before the share.
        Assert.True(log.IndexOf("Facebook: initialised") < log.IndexOf("Facebook: logged in"));
        Assert.True(log.IndexOf("Facebook: logged in") < log.IndexOf("Facebook: shared https://facebook.com/bubblepop"));
    }

    [Fact]
    public void Harnesses()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("Demo");
        Host.Frame();
        ObstacleConrtroller obstacles = Fresh.The<ObstacleConrtroller>();
        Fresh.Press("Test Single Animation");
        // The single animation activates one of the two dynamic obstacles, taken here as whichever
        // animator last got Activate; it uses animation type 1 and turns its collider on.
        Animator single = new[] { obstacles.BubbleDynamicBouncer1.CurrentAnimator, obstacles.BubbleDynamicSplitter1.CurrentAnimator }.First(animator => animator.LastTrigger == "Activate");
        Assert.Equal(1, single.GetInteger("AnimationType"));
        Assert.True(single.GetComponent<Collider2D>().enabled);

        Fresh.Press("Test Dual Animation");
        // The dual animation plays both bouncers with variants 1 and 2 and turns the second
        // bouncer's collider on.
        Assert.Equal(new[] { 1, 2 }, new[] { obstacles.BubbleDynamicBouncer1, obstacles.BubbleDynamicBouncer2 }.Select(bouncer => bouncer.CurrentAnimator.GetInteger("AnimationVarient")));
        Assert.True(obstacles.BubbleDynamicBouncer2.GetComponent<Collider2D>().enabled);

        Assert.False(obstacles.BubbleStaticSplitter2.GetComponent<Collider2D>().enabled);
        // Activating a layout turns on the second static splitter and draws it.
        Fresh.Press("Activate Layout");
        Assert.True(obstacles.BubbleStaticSplitter2.GetComponent<Collider2D>().enabled);
        Assert.True(Fresh.Drawn("StaticSplitter2 "));
    }

    [Fact]
    public void PointerAndLayout()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        // A click at (480, 270) puts the crosshair at about (-5.33, -3) in the world.
        Host.Click(480f, 270f);
        Vector3 crossHair = Fresh.The<CrossHair>().transform.position;
        Assert.Equal(-5.33f, crossHair.x, 0.01f);
        Assert.Equal(-3f, crossHair.y, 0.01f);
        // A click off the screen is clamped to the screen, here to (0, 1080).
        Host.Click(-100f, 2000f);
        Assert.True(Fresh.Drawn("CrossHair at (0, 1080)"));
        // The side borders sit at about -11.17 and 11.17 in x.
        Assert.Equal(-11.17f, Host.Find("LeftBorder").transform.position.x, 0.01f);
        Assert.Equal(11.17f, Host.Find("RightBorder").transform.position.x, 0.01f);
    }
}
