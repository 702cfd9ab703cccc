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
        Fresh.GameOver();
        StoreStandIn.Pays = true;
        Fresh.Press("Pro");
        Host.Run(0.6f);
        Fresh.Press("ProContinue");
    }

    [Fact]
    public void Splash()
    {
        if (Fresh.Elsewhere(this)) return;
        string prefs = Fresh.Start("Splash");
        Host.Run(0.9f);
        Assert.False(Fresh.Drawn("playing BGMusic"));
        Host.Run(0.2f);
        Assert.True(Fresh.Drawn("playing BGMusic looped"));
        Assert.True(Advertisement.isInitialized);
        Assert.True(AdControler.Instance.IsInterstitialAddsLoaded());
        Host.Run(1f);
        Assert.Equal("Home", Host.ActiveScene);
        Host.Run(1.1f);
        Assert.Equal("Tutorial", Host.ActiveScene);

        Host.LoadScene("GameScene");
        BuyPro();
        Fresh.Run(this, nameof(SplashAfterPro), prefs);
    }

    private void SplashAfterPro(string prefs)
    {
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
        Assert.True(Fresh.Drawn("Logo "));
        Assert.False(Fresh.Drawn("Hand1 "));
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
        System.Func<bool> intact = () => Host.FindAll<Floor>().TrueForAll(floor => floor.GetComponent<BoxCollider2D>().enabled);

        Assert.True(Fresh.Until(Fresh.Paused, 10f));
        Assert.True(Fresh.Drawn("TrippleHint"));
        Fresh.Pop(Fresh.Bubbles()[0]);
        Assert.Equal(new[] { BubbleType.Single, BubbleType.Double, BubbleType.Single }, Fresh.Bubbles().ConvertAll(bubble => bubble.CurrentBubbleType));

        Assert.True(Fresh.Until(Fresh.Paused, 10f));
        Assert.True(Fresh.Drawn("DoubleHint"));
        Fresh.Pop(Fresh.Bubbles().Find(bubble => bubble.CurrentBubbleType == BubbleType.Double));
        Assert.Equal(4, Fresh.Bubbles().FindAll(bubble => bubble.CurrentBubbleType == BubbleType.Single).Count);

        Assert.True(Fresh.Until(Fresh.Paused, 10f));
        Bubble highlighted = Fresh.Bubbles().Find(bubble => bubble.CurrentAnimator.LastTrigger == "Blink");
        Fresh.Pop(highlighted);
        Assert.False(highlighted.IsActive);
        Assert.True(Fresh.Drawn("ClearHint"));
        Fresh.PopAll(bubble => true);
        Assert.Empty(Fresh.Bubbles());
        Assert.True(intact());

        Assert.True(Fresh.Until(() => Fresh.Shown("Slack"), 10f));
        Fresh.Press("Slack");
        Fresh.PopAll(bubble => true);
        Assert.Empty(Fresh.Bubbles());

        Assert.True(Fresh.Until(() => Fresh.Shown("Wiper"), 10f));
        Assert.Equal(6, Fresh.Bubbles().Count);
        Fresh.Press("Wiper");
        Assert.Empty(Fresh.Bubbles());
        Assert.True(intact());

        Assert.True(Fresh.Until(() => Fresh.Drawn("HUDTutorialOverlay"), 2f));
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
        Assert.Equal(new[] { "3", "2", "2", "0", "0" }, new[] { "LivesValue", "SlacksValue", "WipersValue", "ScoreValue", "PopsValue" }.Select(Fresh.Text));
        Host.Run(2.4f);
        Assert.True(Fresh.Shown("Intro"));
        Assert.Empty(Fresh.Bubbles());
        Assert.True(Fresh.Until(() => Fresh.Bubbles().Count > 0, 0.2f));
        Assert.False(Fresh.Shown("Intro"));
        Bubble first = Assert.Single(Fresh.Bubbles());
        Assert.Equal(BubbleType.Tripple, first.CurrentBubbleType);
        Assert.Equal(0f, first.transform.position.x);
        Assert.Equal(5f, first.transform.position.y);
    }

    [Fact]
    public void FloorsAndLives()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Assert.True(Fresh.Until(() => Host.FindAll<Floor>().Exists(floor => !floor.GetComponent<BoxCollider2D>().enabled), 10f));
        Floor broken = Host.FindAll<Floor>().Find(floor => !floor.GetComponent<BoxCollider2D>().enabled);
        Assert.True(broken.ParticleEffect.activeSelf);
        Assert.False(broken.FloorObject.GetComponent<SpriteRenderer>().enabled);
        float brokenAt = Time.time;
        Assert.True(Fresh.Until(() => Fresh.Text("LivesValue") == "2", 5f));
        Assert.True(Fresh.Drawn("BubbleExit(Clone)"));
        Assert.True(Fresh.Until(() => broken.GetComponent<BoxCollider2D>().enabled, 11f));
        Assert.InRange(Time.time - brokenAt, 10.4f, 10.6f);
        Assert.True(broken.FloorObject.GetComponent<SpriteRenderer>().enabled);

        Assert.True(Fresh.Until(() => Fresh.Bubbles().Exists(bubble => bubble.CurrentBubbleType == BubbleType.Single)));
        Host.Run(0.2f);
        Fresh.Pop(Fresh.Bubbles().Find(bubble => bubble.CurrentBubbleType == BubbleType.Single));
        Assert.Equal("10", Fresh.Text("ScoreValue"));
        Fresh.GameOver();
        Assert.Equal(0, GameLifeCount.GetCurrentGameLifeCount());
        Assert.Equal("10", Fresh.Text("CurrentScore"));
        Assert.Equal("10", Fresh.Text("BestScore"));
        Assert.Equal(10, PlayerPrefs.GetInt("BestGameScore"));

        Fresh.Press("Restart");
        Fresh.GameOver();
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
        Fresh.Press("Slack");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal("1", Fresh.Text("SlacksValue"));
        Predicate<Bubble> clearOfSlack = bubble => Fresh.Bubbles().TrueForAll(other => other.CurrentBubbleType != BubbleType.Slack || (other.transform.position - bubble.transform.position).magnitude > 1.5f);
        Fresh.PopAll(clearOfSlack, 300);
        Assert.Empty(Fresh.Bubbles());
        Host.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("1", Fresh.Text("SlacksValue"));

        Fresh.Press("Slack");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal("0", Fresh.Text("SlacksValue"));
        Assert.Equal("refused: Slack is not interactable", Host.Press("Slack"));
    }

    [Fact]
    public void Wiper()
    {
        if (Fresh.Elsewhere(this)) return;
        Fresh.Start("GameScene");
        Assert.True(Fresh.Until(() => Fresh.Bubbles().Count > 0));
        Fresh.Pop(Fresh.Bubbles()[0]);
        Assert.Equal(3, Fresh.Bubbles().Count);
        Fresh.Press("Wiper");
        Assert.Empty(Fresh.Bubbles());
        Assert.Equal("1", Fresh.Text("WipersValue"));
        Host.Run(0.95f);
        Assert.Empty(Fresh.Bubbles());
        Host.Run(0.1f);
        Bubble next = Assert.Single(Fresh.Bubbles());
        Assert.Contains(next.CurrentBubbleType, new[] { BubbleType.Slack, BubbleType.Wipper });

        Fresh.Press("Wiper");
        Assert.Equal("0", Fresh.Text("WipersValue"));
        Assert.Equal("refused: Wiper is not interactable", Host.Press("Wiper"));
    }
}
