/*
 * Exercises the game's rules through their public statics and scene objects: life, slack and wiper
 * counts, score and pop counts, the stored best score and purchase flags, the obstacle schedule,
 * the audio pool, backgrounds, screen input timing, HUD indicators, the HUD tutorial, bubble
 * bounces, ads, Facebook results and in-app purchases. Each test first asks Fresh.Elsewhere
 * whether to return, then usually loads a scene with Fresh.Start and advances time with Host.Frame
 * or Host.Run before asserting. Private fields and handlers are reached by reflection through
 * Field and GetMethod. Counts, scores and PlayerPrefs are static or stored, so tests read and
 * write them directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// The rules the jobs rest on, related cases grouped.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Reads a private instance field by name through reflection. GetField returns null for a
    /// missing name, so GetValue then throws a NullReferenceException. A wrong T fails the cast.
    /// Only fields declared on the runtime type are found, not private fields of a base class.
    /// </summary>
    private static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>
    /// Settable IResult so the Facebook handlers can be fed chosen results without a real SDK call.
    /// </summary>
    private class Result : IResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
    }

    [Fact]
    public void CountsClampAtZeroAndRefreshToTheirDefault()
    {
        // When Fresh.Elsewhere reports true, the test returns at once and asserts nothing. Every
        // test below opens the same way.
        if (Fresh.Elsewhere(this)) return;
        GameLifeCount.SetDefaultGameLifeCount(2);
        GameLifeCount.RefreshGameLifeCount();
        // A Slack pop costs no life: the count stays at the default of 2.
        GameLifeCount.DecrementGameLifeCount(BubbleType.Slack);
        Assert.Equal(2, GameLifeCount.GetCurrentGameLifeCount());
        // Three Tripple pops from 2 stop at 0, not -1.
        for (int i = 0; i < 3; i++) GameLifeCount.DecrementGameLifeCount(BubbleType.Tripple);
        Assert.Equal(0, GameLifeCount.GetCurrentGameLifeCount());
        // Adding -5 is clamped too, so negative increments cannot push the count below zero.
        GameLifeCount.IncrementGameLifeCount(-5);
        Assert.Equal(0, GameLifeCount.GetCurrentGameLifeCount());
        // Refresh restores the value last given to SetDefaultGameLifeCount, here 2.
        GameLifeCount.RefreshGameLifeCount();
        Assert.Equal(2, GameLifeCount.GetCurrentGameLifeCount());

        GameSlackCount.SetDefaultGameSlackCount(1);
        GameSlackCount.RefreshGameSlackCount();
        GameSlackCount.DecrementGameSlackCount();
        // With a default of 1, the second decrement would give -1 but the count holds at 0.
        GameSlackCount.DecrementGameSlackCount();
        Assert.Equal(0, GameSlackCount.GetCurrentGameSlackCount());
        GameSlackCount.IncrementGameSlackCount(-3);
        Assert.Equal(0, GameSlackCount.GetCurrentGameSlackCount());
        GameSlackCount.RefreshGameSlackCount();
        Assert.Equal(1, GameSlackCount.GetCurrentGameSlackCount());

        GameWiperCount.SetDefaultGameWiperCount(3);
        GameWiperCount.RefreshGameWiperCount();
        // Four decrements from 3 end at 0, and the -1 increment below leaves it there.
        for (int i = 0; i < 4; i++) GameWiperCount.DecrementGameWiperCount();
        Assert.Equal(0, GameWiperCount.GetCurrentGameWiperCount());
        GameWiperCount.IncrementGameWiperCount(-1);
        Assert.Equal(0, GameWiperCount.GetCurrentGameWiperCount());
        GameWiperCount.RefreshGameWiperCount();
        Assert.Equal(3, GameWiperCount.GetCurrentGameWiperCount());
    }

    [Fact]
    public void ScoreAndPopCountGoByType()
    {
        if (Fresh.Elsewhere(this)) return;
        // One increment per BubbleType, so the total of 45 is the sum of every type's points.
        foreach (BubbleType type in Enum.GetValues(typeof(BubbleType)))
        {
            GameScore.IncrementCurrentScore(type);
            BubbleBlastCount.IncrementBubbleBlastCount(type);
        }
        Assert.Equal(45, GameScore.GetCurrentScore());
        // Life pops add no blast count, while Single, Double and Tripple each add one.
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { BubbleType.Single, BubbleType.Double, BubbleType.Tripple, BubbleType.Life }.Select(type => BubbleBlastCount.GetBubbleBlastCount(type)));
        // Score is not clamped: 45 minus 50 gives -5, unlike the counts above.
        GameScore.DecrementCurrentScore(50);
        Assert.Equal(-5, GameScore.GetCurrentScore());
        GameScore.RefreshCurrentScore();
        BubbleBlastCount.RefreshBubbleBlastCount();
        Assert.Equal(0, GameScore.GetCurrentScore());
        // The no-argument GetBubbleBlastCount is the overall count, and it also reads 0 after the
        // refresh.
        Assert.Equal(0, BubbleBlastCount.GetBubbleBlastCount());
    }

    [Fact]
    public void StoredBestScoreAndPurchase()
    {
        if (Fresh.Elsewhere(this)) return;
        // Starting with no scene leaves the best score at 0 before any set.
        Fresh.Start(null);
        Assert.Equal(0, BestGameScore.GetBestScore());
        BestGameScore.SetBestScore(10);
        // SetBestScore keeps the maximum: 5 after 10 and 10 again leave 10, and 11 raises it.
        BestGameScore.SetBestScore(5);
        BestGameScore.SetBestScore(10);
        Assert.Equal(10, BestGameScore.GetBestScore());
        BestGameScore.SetBestScore(11);
        Assert.Equal(11, BestGameScore.GetBestScore());

        Assert.False(InAppPersistence.IsProductPurchased(InAppProductName.Pro));
        InAppPersistence.SetProductPurchased(InAppProductName.Pro);
        Assert.True(InAppPersistence.IsProductPurchased(InAppProductName.Pro));
        // A purchase is stored as 0 under the key "Pro". The default of -1 would show if the key
        // were missing.
        Assert.Equal(0, PlayerPrefs.GetInt("Pro", -1));
        InAppPersistence.SetProductConsumed(InAppProductName.Pro);
        Assert.False(InAppPersistence.IsProductPurchased(InAppProductName.Pro));
    }

    /// <summary>
    /// Pattern 1: one group (start delay 3, gaps 2 to 3, two obstacles); pattern 2: a group (delay
    /// 2, gaps 3 to 5, two obstacles) then a group (delay 4, gaps 3 to 5, three obstacles).
    /// </summary>
    [Fact]
    public void ObstacleScheduleWalksGroupsAndPatterns()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Host.Frame();
        ObstacleConrtroller obstacles = Fresh.The<ObstacleConrtroller>();
        // Read fresh each time because RefreshObstacleLayout moves the target blast count forward.
        Func<int> target = () => Field<int>(obstacles, "TargetBlastCount");
        Assert.InRange(target(), 5, 6);
        // Each row is pattern index, group index, TotalObstacle, and the least and greatest rise
        // of the target. Row 2 enters pattern 2 group 0 with a rise of 5 to 7, the delay of 2 plus
        // a gap of 3 to 5. Row 4 enters group 1 with 7 to 9, a delay of 4 plus a gap. The last row
        // wraps back to pattern 2 group 0, not to pattern 1.
        int[][] expected =
        {
            new[] { 0, 0, 2, 2, 3 }, new[] { 1, 0, 1, 5, 7 }, new[] { 1, 0, 2, 3, 5 },
            new[] { 1, 1, 1, 7, 9 }, new[] { 1, 1, 2, 3, 5 }, new[] { 1, 1, 3, 3, 5 }, new[] { 1, 0, 1, 5, 7 }
        };
        foreach (int[] step in expected)
        {
            // Pops are pushed to one below the target, and a refresh there must leave the target
            // unchanged. One more pop reaching the target advances the schedule.
            int before = target();
            while (BubbleBlastCount.GetBubbleBlastCount() < before - 1) BubbleBlastCount.IncrementBubbleBlastCount(BubbleType.Single);
            obstacles.RefreshObstacleLayout();
            Assert.Equal(before, target());
            BubbleBlastCount.IncrementBubbleBlastCount(BubbleType.Single);
            obstacles.RefreshObstacleLayout();
            Assert.Equal(step[0], Field<int>(obstacles, "ObstacleLayoutPatternListIndex"));
            Assert.Equal(step[1], Field<int>(obstacles, "ObstacleLayoutGroupIndex"));
            Assert.Equal(step[2], Field<int>(obstacles, "TotalObstacle"));
            Assert.InRange(target() - before, step[3], step[4]);
        }
        // Initalise returns to the first pattern and draws a new first target in the 5 to 6 range.
        obstacles.Initalise();
        Assert.Equal(0, Field<int>(obstacles, "ObstacleLayoutPatternListIndex"));
        Assert.InRange(target(), 5, 6);
    }

    [Fact]
    public void AudioPoolReusesSourcesAndMutesByType()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("Splash");
        AudioPlayerController audio = AudioPlayerController.Instance;
        audio.PlayAudioClip(AudioClipRef.ButtonClick);
        audio.PlayAudioClip(AudioClipRef.WoodBreak);
        // Two clips at once need two AudioSources.
        Assert.Equal(2, Host.FindAll<AudioSource>().Count);
        Host.Run(0.6f);
        // By 0.6 seconds both earlier clips are expected to have finished, so BubbleBreak reuses a
        // source and only one is playing.
        audio.PlayAudioClip(AudioClipRef.BubbleBreak);
        Assert.Equal(2, Host.FindAll<AudioSource>().Count);
        Assert.Single(audio.PlayingAudioSourceList);
        // LevelSuccess is absent from the audio list: it is only logged and adds no playing
        // source.
        audio.PlayAudioClip(AudioClipRef.LevelSuccess);
        Assert.Contains("LevelSuccess   Not In  Audio List File", Fresh.Log.ToString());
        Assert.Single(audio.PlayingAudioSourceList);

        audio.PlayAudioClip(AudioClipRef.BGMusic);
        // Muting Music leaves the looping BGMusic playing but muted, while the BubbleBreak effect
        // stays unmuted.
        audio.MuteAudioClipType(AudioClipType.Music);
        Assert.True(Fresh.Drawn("playing BGMusic (muted) looped"));
        Assert.True(Fresh.Drawn("playing BubbleBreak") && !Fresh.Drawn("playing BubbleBreak (muted)"));
        // The mute flags are stored as ints and cast to BoolValue. Music reads True and effects
        // read False, both overriding the default of 1.
        Assert.Equal(new[] { BoolValue.True, BoolValue.False }, new[] { PlayerPrefs.GetInt("IsMusicMute", 1), PlayerPrefs.GetInt("IsEffectMute", 1) }.Select(value => (BoolValue)value));
        audio.PlayAudioClip(AudioClipRef.BGMusic);
        // Playing BGMusic again while muted starts a second muted looped source instead of reusing
        // the first.
        Assert.Equal(2, Host.Draw().FindAll(line => line == "playing BGMusic (muted) looped").Count);
        audio.UnMuteAudioClipType(AudioClipType.Music);
        Assert.False(Fresh.Drawn("playing BGMusic (muted)"));
        // Stopping the Music type ends BGMusic only; the effect keeps playing.
        audio.StopAudioClipType(AudioClipType.Music);
        Assert.False(Fresh.Drawn("playing BGMusic"));
        Assert.True(Fresh.Drawn("playing BubbleBreak"));
    }

    [Fact]
    public void BackgroundFallsBackToTheFirst()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        GameBGData data = Fresh.The<GameBG>().GameBGData;
        // Index 9 has no entry, so GetSelectedBGDataModel falls back to GameBG1.
        PlayerPrefs.SetInt("SelectedGameBG", 9);
        Assert.Equal(GameBGVarient.GameBG1, data.GetSelectedBGDataModel().TileBGVarient);
        // Choosing list entry 4 selects GameBG5, which shows the list is ordered by variant.
        data.SetBGDataModel(data.GameBGDataModelList[4]);
        Assert.Equal(GameBGVarient.GameBG5, data.GetSelectedBGDataModel().TileBGVarient);
    }

    [Fact]
    public void ScreensTakeInputHalfASecondAfterShowing()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Assert.True(Fresh.Until(() => Fresh.Shown("GameOver")));
        // At 0.4 seconds after GameOver shows, its CanvasGroup still refuses input; at 0.5 seconds
        // the press goes through.
        Host.Run(0.4f);
        Assert.Equal("refused: Restart is under GameOver, whose CanvasGroup is not interactable", Host.Press("Restart"));
        Host.Run(0.1f);
        Fresh.Press("Restart");
        // After Restart is accepted, the screen is hidden and its CanvasGroup is made
        // non-interactable again.
        Assert.Equal("refused: Restart is hidden", Host.Press("Restart"));
        Assert.False(Fresh.The<UIGameOverController>().CurrentCanvasGroup.interactable);
    }

    [Fact]
    public void IndicatorsDimAtZeroAndCountOneAhead()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Host.Frame();
        UIHUDController hud = Fresh.The<UIHUDController>();
        GameWiperCount.DecrementGameWiperCount();
        GameWiperCount.DecrementGameWiperCount();
        // The score alpha is set by hand to show that Refresh leaves the score indicator alone.
        hud.ScoreIndicator.CurrentGroup.alpha = 0.25f;
        hud.Refresh();
        // At a wiper count of 0, its indicator dims to 0.5 and the wiper button is disabled, while
        // the slack indicator stays at 1.
        Assert.Equal(0.5f, hud.WiperIndicator.CurrentGroup.alpha);
        Assert.Equal("0", hud.WiperIndicator.Value.text);
        Assert.Equal(1f, hud.SlackIndicator.CurrentGroup.alpha);
        Assert.Equal(0.25f, hud.ScoreIndicator.CurrentGroup.alpha);
        Assert.False(hud.WipperBtn.interactable);
        GameWiperCount.IncrementGameWiperCount(1);
        hud.Refresh();
        // Any count above zero restores full alpha.
        Assert.Equal(1f, hud.WiperIndicator.CurrentGroup.alpha);

        CountIndicator slack = Fresh.The<BubbleSlackController>().SlackCountIndicator;
        // Activate reads the count for the indicator's HUDIndicatorType, so switching the type to
        // Life changes which count is shown and which text field is written.
        slack.Activate();
        Assert.Equal("3", slack.CountRef.text);
        slack.HUDIndicatorType = HUDIndicatorType.Life;
        slack.Activate();
        Assert.Equal("0", slack.CountOverlayRef.text);
    }

    [Fact]
    public void HUDTutorialTakesOneTapAHalfSecondAndDismissesOnTheSummary()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("Tutorial");
        Host.Frame();
        HUDTutorial tutorial = Fresh.The<HUDTutorial>();
        int dismissed = 0;
        tutorial.HUDTutorialDismissed += (sender, args) => dismissed++;
        tutorial.Show();
        // A tap 0.4 seconds after Show is ignored, and Description1 stays. The tap at 0.5 seconds
        // advances to Description2.
        Host.Run(0.4f);
        Host.Click(1f, 1f);
        Assert.True(Fresh.Drawn("Description1"));
        Host.Run(0.1f);
        Host.Click(1f, 1f);
        Assert.True(Fresh.Drawn("Description2") && !Fresh.Drawn("Description1"));
        // An immediate second tap is ignored for the next half second.
        Host.Click(1f, 1f);
        Assert.True(Fresh.Drawn("Description2"));
        Host.Run(0.5f);
        Host.Click(1f, 1f);
        Host.Run(0.5f);
        Host.Click(1f, 1f);
        // The fourth description highlights both lives and wipers, and nothing has been dismissed
        // yet.
        Assert.True(Fresh.Drawn("Description4") && Fresh.Drawn("LivesHighlight") && Fresh.Drawn("WipersHighlight"));
        Assert.Equal(0, dismissed);
        Host.Run(0.5f);
        // The tap on the summary and a tap right after it each raise HUDTutorialDismissed, giving
        // a count of 2.
        Host.Click(1f, 1f);
        Host.Click(1f, 1f);
        Assert.Equal(2, dismissed);
    }

    [Fact]
    public void BottomBounceKeepsAMinimumUpwardSpeedAndTurnsOffersSingle()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Assert.True(Fresh.Until(() => Fresh.Bubbles().Count > 0));
        Bubble first = Fresh.Bubbles()[0];
        // Waits for the first bubble's upward bounce, which must exceed 10. That bubble spawns as
        // Tripple.
        Assert.True(Fresh.Until(() => first.GetComponent<Rigidbody2D>().velocity.y > 0f));
        Assert.True(first.GetComponent<Rigidbody2D>().velocity.y > 10f);
        Assert.Equal(BubbleType.Tripple, first.CurrentBubbleType);

        // A Life offer spawned low and moving down turns Single on its bounce within a second.
        Fresh.The<GameBubbleController>().SpawnNewBubble(BubbleType.Life, new Vector2(-8f, -3f), new Vector2(1f, -1f));
        Bubble offer = Fresh.Bubbles().Find(bubble => bubble.CurrentBubbleType == BubbleType.Life);
        Assert.True(Fresh.Until(() => offer.CurrentBubbleType == BubbleType.Single, 1f));
        // After the bounce, the vertical speed is exactly 6 and the sideways speed of 1 is kept.
        Assert.Equal(6f, offer.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal(1f, offer.GetComponent<Rigidbody2D>().velocity.x, 0.01f);
        // A pop straight after the bounce leaves the bubble active; the one 0.15 seconds later
        // removes it.
        Fresh.Pop(offer);
        Assert.True(offer.IsActive);
        Host.Run(0.15f);
        Fresh.Pop(offer);
        Assert.False(offer.IsActive);
    }

    [Fact]
    public void AdsMapPlacementsAndReportTheirStatus()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("Splash");
        Host.Frame();
        List<string> seen = new List<string>();
        AdControler.AdViewed += (sender, args) => seen.Add(args.CurrentAddType + " " + args.CurrentViewedStatus);
        foreach (AdType type in new[] { AdType.Video1, AdType.Video2, AdType.FullScreen })
        {
            Assert.True(AdControler.Instance.IsUnityVideoAddLoaded(type));
            AdControler.Instance.ShowVideoAdds(type);
        }
        // Word 4 of each "Unity Ads: showing the ..." log line is the placement. Video1 maps to
        // "video", while Video2 and FullScreen both map to "rewardedVideo".
        Assert.Equal(new[] { "video", "rewardedVideo", "rewardedVideo" }, Fresh.Log.ToString().Split('\n').Where(line => line.StartsWith("Unity Ads: showing the ")).Select(line => line.Split(' ')[4]));
        AdControler.Instance.ShowInterstitialAdds();
        // Showing the interstitial leaves it unloaded until a frame later, when it reloads.
        Assert.False(AdControler.Instance.IsInterstitialAddsLoaded());
        Host.Frame();
        // The first frame delivers all four events: three Finished and one FullScreen Viewed. The
        // Closed event follows on the next frame.
        Assert.Equal(4, seen.Count);
        Host.Frame();
        Assert.True(AdControler.Instance.IsInterstitialAddsLoaded());
        Assert.Equal(new[] { "Video1 Finished", "Video2 Finished", "FullScreen Finished", "FullScreen Viewed", "FullScreen Closed" }, seen);
    }

    [Fact]
    public void FacebookResultsMapToTheirStatus()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("Demo");
        FacebookController facebook = Fresh.The<FacebookController>();
        List<string> seen = new List<string>();
        FacebookController.FBPostResultEvent += (type, status, log) => seen.Add(type + " " + status + " " + log);
        IResult[] results =
        {
            null, new Result { Error = "denied", Cancelled = true, RawResult = "{}" }, new Result { Cancelled = true, RawResult = "{}" },
            new Result { RawResult = string.Empty }, new Result { RawResult = "{}" }
        };
        foreach (string handler in new[] { "OnHandleShareLinkResult", "OnHandleLoginResult" })
            foreach (IResult result in results)
                typeof(FacebookController).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(facebook, new object[] { result });
        // Only the first eleven events are compared: the five share and five login results in call
        // order, then one Init success.
        Assert.Equal(new[]
        {
            "Share Failed FBShareNull", "Share Failed FBShareError", "Share Failed FBShareCanceled", "Share Failed FBShareErrorUnKnown", "Share Success FBShareSuccess",
            "Login Failed FBLoginNull", "Login Failed FBLoginError", "Login Failed FBLoginCanceled", "Login Failed FBLoginErrorUnKnown", "Login Success FBLoginSuccess",
            "Init Success FBInitSuccess"
        }, seen.Take(11));
    }

    [Fact]
    public void PurchaseAndRestoreStopEarly()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Host.Frame();
        InAppPurchaseController store = Fresh.The<InAppPurchaseController>();
        int failed = 0, succeeded = 0;
        store.InAppPurchaseFailed += (sender, args) => failed++;
        store.InAppPurchaseSuccess += (sender, args) => succeeded++;

        // Without network, restore shows the heading " Network Failer" with its leading space
        // kept. The failure event comes after 1.5 seconds, and the store is never called.
        Application.internetReachability = NetworkReachability.NotReachable;
        store.RestorePurchase();
        Assert.Equal(" Network Failer", Fresh.Text("InAppHeading"));
        Host.Run(1.5f);
        Assert.Equal(1, failed);
        Assert.DoesNotContain("Unity IAP", Fresh.Log.ToString());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        Application.platform = RuntimePlatform.IPhonePlayer;
        store.RestorePurchase();
        // A purchase while the restore is running is only logged as InProgress and is not sent.
        store.PurchaseProduct(InAppProductName.Pro);
        Assert.Contains("InAppResult   InProgress", Fresh.Log.ToString());
        Assert.DoesNotContain("Unity IAP: purchase", Fresh.Log.ToString());
        Host.Run(0.2f);
        // The restore finds nothing, and its failure event follows 1.5 seconds later, making 2
        // failures.
        Assert.Equal("Nothing To Restore", Fresh.Text("InAppHeading"));
        Host.Run(1.5f);
        Assert.Equal(2, failed);

        StoreStandIn.Pays = true;
        store.PurchaseProduct(InAppProductName.Pro);
        // With StoreStandIn.Pays set, the first purchase succeeds and the second is refused as
        // AlreadyPurchased, so success is counted once.
        store.PurchaseProduct(InAppProductName.Pro);
        Assert.Equal(1, succeeded);
        Assert.Contains("InAppResult   AlreadyPurchased", Fresh.Log.ToString());
        store.RestorePurchase();
        Assert.Equal("Restore Success", Fresh.Text("InAppHeading"));
    }
}
