/*
 * Runs one scene's round loop. In Awake it wires up bubble, UI, ad, purchase and Facebook events,
 * and Start begins the first round. A round resets the counters and score, shows the HUD and
 * intro, and starts bubble spawning after 2.5 seconds. A game-over event counts the failure,
 * reports the score, and after 0.2 seconds swaps the HUD for the game-over screen. Its Restart
 * button may, in the free version, first show an ad or a Facebook prompt, and the round then
 * restarts from the ad, purchase or Facebook result listener rather than directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameSceneController : MonoBehaviour
{
    [Header("Data Ref")]
    public GameData GameData;
    public CommonSettings CommonSettings;

    [Header("Main Controller")]
    public GameBubbleController GameBubbleController;
    public FloorController FloorController;
    public ObstacleConrtroller ObstacleConrtroller;
    public InAppPurchaseController InAppPurchaseController;

    [Header("Screen Controller")]
    public Intro Intro;
    public UIScreenController UIGameOverController;
    public UIScreenController UIHudController;
    public UIScreenController ProGameController;
    public UIScreenController FBGameController;

    [Header("Common Controller")]
    public FacebookController FacebookController;

    [Header("Other")]
    public GameBG GameBG;

    /// <summary>
    /// Number of game-over events since this scene awoke, used by RestartAction to time ads and the
    /// Facebook prompt. The first Restart sees 1, because GameOverEventListener increments it
    /// before the game-over screen appears.
    /// </summary>
    private int GameFailedCount;

    private int[] RateGameOccurence = { 3, 12, 22, 32, 42 };

    private int[] ProGameOccurence = { 7, 17, 28, 37, 48 };

    /// <summary>
    /// Failure counts at which the free version shows the Facebook prompt instead of restarting
    /// directly, unless an ad is shown for that same failure.
    /// </summary>
    private int[] FBGameOccurence = { 3, 12, 22, 32, 42 };

    //Initializer
    private void Awake()
    {
        GameFailedCount = 0;

        GameBubbleController.BubbleBlastEvent += BubbleBlastEventListener;

        GameBubbleController.RefreshUIEvent += RefreshUIEventListener;

        GameBubbleController.GameOverEvent += GameOverEventListener;

        // All three overlay screens report to one handler, which tells them apart by button type
        // alone.
        UIGameOverController.UIButtonSelected += UIButtonSelectedEventListener;

        ProGameController.UIButtonSelected += UIButtonSelectedEventListener;

        FBGameController.UIButtonSelected += UIButtonSelectedEventListener;

        InAppPurchaseController.InAppPurchaseSuccess += InAppPurchaseSuccessEventListener;

        InAppPurchaseController.InAppPurchaseFailed += InAppPurchaseFailedEventListener;

        AdControler.AdLoaded += AdLoadedEventListener;

        AdControler.AdViewed += AdViewedEventListener;

        // The global:: qualifier names the FacebookController type, whose static event this is,
        // not the field of the same name.
        global::FacebookController.FBPostResultEvent += FacebookControllerEventListener;

        // Overlays start hidden, so the first round shows only the HUD and intro from StartGame.
        ProGameController.Hide();

        FBGameController.Hide();

        UIGameOverController.Hide();

    }

    //Initialize after awake
    void Start()
    {
        // Defaults must be set before StartGame refreshes the life, slack and wiper counts from
        // them.
        RefreshSettings();
        StartCoroutine(StartGame());
    }

    //Facebook Event listener
    private void FacebookControllerEventListener(FBRequestType fbRequestType, FBRequestStatus fbRequestStatus, FBRequestStatusLog fbRequestStatusLog)
    {
        // A failed init, login or share, and a successful share, all close the Facebook flow the
        // same way: hide whatever screen is current and begin a new round. Other type and status
        // pairs are ignored.
        if (fbRequestType == FBRequestType.Init && fbRequestStatus == FBRequestStatus.Failed)
        {
            UIScreenController.CurrentScreenController.Hide();
            StartCoroutine(StartGame());
            Debug.Log("Restarting Game");
        }
        if (fbRequestType == FBRequestType.Login && fbRequestStatus == FBRequestStatus.Failed)
        {
            UIScreenController.CurrentScreenController.Hide();
            StartCoroutine(StartGame());
            Debug.Log("Restarting Game");
        }
        if (fbRequestType == FBRequestType.Share && fbRequestStatus == FBRequestStatus.Failed)
        {
            UIScreenController.CurrentScreenController.Hide();
            StartCoroutine(StartGame());
            Debug.Log("Restarting Game");
        }
        if (fbRequestType == FBRequestType.Share && fbRequestStatus == FBRequestStatus.Success)
        {
            UIScreenController.CurrentScreenController.Hide();
            StartCoroutine(StartGame());
            Debug.Log("Restarting Game");
        }
    }

    private void OnDestroy()
    {
        AdControler.AdLoaded -= AdLoadedEventListener;

        AdControler.AdViewed -= AdViewedEventListener;

        global::FacebookController.FBPostResultEvent -= FacebookControllerEventListener;
    }

    /// <summary>
    /// Chooses the default life, slack and wiper counts by version. A version that is neither Free
    /// nor Pro leaves the earlier defaults in place.
    /// </summary>
    private void RefreshSettings()
    {
        if (GamePlayVersion.GetGameVersion() == GameVersion.Free)
        {
            GameLifeCount.SetDefaultGameLifeCount(GameData.DefaultLife);
            GameSlackCount.SetDefaultGameSlackCount(GameData.DefaultSlack);
            GameWiperCount.SetDefaultGameWiperCount(GameData.DefaultWipper);
        }
        if (GamePlayVersion.GetGameVersion() == GameVersion.Pro)
        {
            GameLifeCount.SetDefaultGameLifeCount(GameData.ProLife);
            GameSlackCount.SetDefaultGameSlackCount(GameData.ProSlack);
            GameWiperCount.SetDefaultGameWiperCount(GameData.ProWipper);
        }
    }

    private IEnumerator StartGame()
    {
        // Every counter and the score are reset before the status turns Playing, so the HUD and
        // listeners see fresh values.
        GameBG.Refresh();
        GameLifeCount.RefreshGameLifeCount();
        GameSlackCount.RefreshGameSlackCount();
        GameWiperCount.RefreshGameWiperCount();

        BubbleBlastCount.RefreshBubbleBlastCount();

        GameScore.RefreshCurrentScore();

        GameStatus.CurrentGameStatus = Status.Playing;

        GamePlayMode.CurrentGamePlayMode = PlayMode.UserPlay;

        ObstacleConrtroller.Initalise();

        UIHudController.Show();

        FloorController.ActivateAllFloor();

        Intro.Show();
        
        // The round is already Playing during the 2.5-second intro, but no bubbles spawn until it
        // ends.
        yield return new WaitForSeconds(2.5f);

        Intro.Hide();

        GameBubbleController.StartSpawning();
    }

    private void RestartAction()
    {
        if (GamePlayVersion.GetGameVersion() == GameVersion.Free)
        {
            // Every AddRefreshCount-th failure tries one ad, in the order interstitial, Video1,
            // Video2. The first loaded one is shown and the method returns, leaving
            // AdViewedEventListener to start the round. With AddRefreshCount 3, failures 3, 6 and
            // 9 try an ad. AddRefreshCount must not be zero, or the modulo throws.
            if ((GameFailedCount % GameData.AddRefreshCount == 0) && AdControler.Instance.IsInterstitialAddsLoaded())
            {
                Debug.Log("Showing Interstitial Adds");
                AdControler.Instance.ShowInterstitialAdds();
                return;
            }
            else if((GameFailedCount % GameData.AddRefreshCount == 0) && AdControler.Instance.IsUnityVideoAddLoaded(AdType.Video1))
            {
                Debug.Log("Showing Unity Add Type 1");
                AdControler.Instance.ShowVideoAdds(AdType.Video1);
                return;
            }
            else if ((GameFailedCount % GameData.AddRefreshCount == 0) && AdControler.Instance.IsUnityVideoAddLoaded(AdType.Video2))
            {
                Debug.Log("Showing Unity Add Type 2");
                AdControler.Instance.ShowVideoAdds(AdType.Video2);
                return;
            }
        }
        // Reached only when no ad was shown. A failure count listed in FBGameOccurence opens the
        // Facebook prompt, whose buttons or results start the next round.
        if (GamePlayVersion.GetGameVersion() == GameVersion.Free)
        {
            foreach(int i in FBGameOccurence)
            {
                if (i == GameFailedCount)
                {
                    FBGameController.Show();
                    return;
                }
            }
        }

        // Pro version, or free with neither an ad nor a prompt: restart at once.
        StartCoroutine(StartGame());
        Debug.Log("Restarting Game");

    }

    private void RateGameAction()
    {
    }

    private void PostToFBAction()
    {
        FacebookController.FBShareLink();
    }

    private void PostScoreToLeaderBoard()
    {
        // Any version other than Pro reports to the free leaderboard ID.
        IOSData gameData = GamePlayVersion.GetGameVersion() == GameVersion.Pro ? CommonSettings.IOSProGameData : CommonSettings.IOSFreeGameData;
        LeaderboardController.ReportScore(GameScore.GetCurrentScore(), gameData.LeaderBoardID);
    }

    private void PurchaseProAction()
    {
        InAppPurchaseController.PurchaseProduct(InAppProductName.Pro);
    }

    private void RestoreProAction()
    {
        InAppPurchaseController.RestorePurchase();
    }

    //Event Listener
    private void BubbleBlastEventListener(object sender, EventArgs eventArgs)
    {
        // Blasts after lives run out, or after the round has ended, neither redraw the HUD nor
        // move obstacles.
        if (GameLifeCount.GetCurrentGameLifeCount() > 0 && GameStatus.CurrentGameStatus == Status.Playing)
        {
            UIHudController.Refresh();
            ObstacleConrtroller.RefreshObstacleLayout();
        }   
    }

    private IEnumerator ShowGameOverScreen()
    {
        // The HUD stays up for 0.2 seconds after game over before the game-over screen replaces
        // it.
        yield return new WaitForSeconds(0.2f);
        
        UIHudController.Hide();

        UIGameOverController.Show();

        RateGameAction();
    }

    private void AdLoadedEventListener(object sender, AdLoadedEventArgs eventArgs)
    {
        
    }

    private void AdViewedEventListener(object sender, AdViewedEventArgs eventArgs)
    {
        // Only these outcomes start a new round: a closed full-screen ad, or a Video1 or Video2 ad
        // that finished, was skipped or failed. Any other status waits for a later event.
        if(eventArgs.CurrentAddType == AdType.FullScreen && eventArgs.CurrentViewedStatus == ViewedStatus.Closed)
        {
            StartCoroutine(StartGame());
        }
        if(eventArgs.CurrentAddType == AdType.Video1)
        {
            if(eventArgs.CurrentViewedStatus == ViewedStatus.Finished || eventArgs.CurrentViewedStatus == ViewedStatus.Skipped || eventArgs.CurrentViewedStatus == ViewedStatus.Failed)
            {
                StartCoroutine(StartGame());
            }
        }
        if (eventArgs.CurrentAddType == AdType.Video2)
        {
            if (eventArgs.CurrentViewedStatus == ViewedStatus.Finished || eventArgs.CurrentViewedStatus == ViewedStatus.Skipped || eventArgs.CurrentViewedStatus == ViewedStatus.Failed)
            {
                StartCoroutine(StartGame());
            }
        }
    }

    private void GameOverEventListener(object sender, EventArgs eventArgs)
    {
        // Counted before any Restart button can be pressed, so RestartAction sees this failure.
        GameFailedCount++;

        PostScoreToLeaderBoard();

        FloorController.DeActivateAllFloor();
        FloorController.ShowAllFloor();

        // Setting GameOver stops BubbleBlastEventListener from updating the HUD for late blasts.
        GameStatus.CurrentGameStatus = Status.GameOver;
        
        StartCoroutine(ShowGameOverScreen());
    }

    private void RefreshUIEventListener(object sender, EventArgs eventArgs)
    {
        UIHudController.Refresh();
    }

    private void InAppPurchaseSuccessEventListener(object sender, PurchaseResultEventArgs eventArgs)
    {
        // The version switches and defaults reload before the round starts, so the new round uses
        // the Pro counts.
        GamePlayVersion.SetGameVersion(GameVersion.Pro);
        RefreshSettings();
        StartCoroutine(StartGame());
    }

    private void InAppPurchaseFailedEventListener(object sender, EventArgs eventArgs)
    {
        // A failed purchase still returns the player to a fresh round.
        StartCoroutine(StartGame());
    }

    private void UIButtonSelectedEventListener(object sender, UIButtonSelectedEventArgs eventArgs)
    {
        // The Continue cases only hand off, and the next round starts from the purchase or
        // Facebook result listener. Restore and FBPost leave the current screen showing.
        switch (eventArgs.ButtonType)
        {
            case UIButtonType.Restart:
                UIScreenController.CurrentScreenController.Hide();
                RestartAction();
                break;
            case UIButtonType.Purchase:
                UIScreenController.CurrentScreenController.Hide();
                // Swaps the current screen for the Pro offer screen, which reports back through
                // this same handler.
                ProGameController.Show();
                break;
            case UIButtonType.PurchaseContinue:
                UIScreenController.CurrentScreenController.Hide();
                PurchaseProAction();
                break;
            case UIButtonType.PurchaseCancel:
                UIScreenController.CurrentScreenController.Hide();
                StartCoroutine(StartGame());
                break;
            case UIButtonType.FacebookContinue:
                UIScreenController.CurrentScreenController.Hide();
                PostToFBAction();
                break;
            case UIButtonType.FacebookCancel:
                UIScreenController.CurrentScreenController.Hide();
                StartCoroutine(StartGame());
                break;
            case UIButtonType.Restore:
                RestoreProAction();
                break;
            case UIButtonType.FBPost:
                PostToFBAction();
                break;
        }
    }
}
