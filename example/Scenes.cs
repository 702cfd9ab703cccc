/*
 * Registers each scene loader with Host under a build index and a name. Each loader builds its
 * scene's objects through Parts and fills the serialized fields that tie controllers, screens,
 * indicators and buttons together. Every loader starts with Parts.Singletons, and most then add a
 * camera. Tutorial and GameScene build the bubble parts first and pass those same instances on, so
 * the build order inside a loader follows the references. Buttons are wired to controller methods
 * as they are created, so the target controller must exist before its button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's scenes. The engine's scene files are not written: each loader creates the objects
/// with their components and serialized fields, and wires each Button to the method that the scene
/// would call.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // SplashAndroid and Demo share -1, so only Splash, Home, Tutorial and GameScene have
        // distinct indices.
        Host.RegisterScene(0, "Splash", Splash);
        Host.RegisterScene(-1, "SplashAndroid", SplashAndroid);
        Host.RegisterScene(1, "Home", Home);
        Host.RegisterScene(2, "Tutorial", Tutorial);
        Host.RegisterScene(3, "GameScene", GameScene);
        Host.RegisterScene(-1, "Demo", Demo);
    }

    private static void Splash()
    {
        // Splash has no camera. It holds the singletons, the splash controller and the app
        // controller with its common settings.
        Parts.Singletons();
        Parts.Make<SplashSceneController>("Splash");
        Parts.Make<AppController>("App").CommonSettings = Parts.CommonSettings();
    }

    private static void SplashAndroid()
    {
        Parts.Singletons();
        Parts.Camera();
        SplashSceneControllerAndroid splash = Parts.Make<SplashSceneControllerAndroid>("Splash");
        // The logo sprite is visible from the start. Show and Hide switch its SpriteRenderer
        // through the Toggles fallback.
        Animator logo = Parts.Make<Animator>("Logo", null, 0f, 0f);
        Parts.Sprite(logo.gameObject, "Logo");
        splash.Logo = Parts.Toggles(logo, "Show", "Hide");
        // Each hint is a hidden Text label that the Activate and DeActivate triggers show and
        // hide.
        splash.Hand1 = Parts.Hint("Hand1", null, -2f, 0f, "Hand 1");
        splash.Hand2 = Parts.Hint("Hand2", null, 2f, 0f, "Hand 2");
        splash.Icon = Parts.Hint("Icon", null, 0f, 1f, "Bubble Pop");
        Parts.Make<AppController>("App").CommonSettings = Parts.CommonSettings();
    }

    private static void Home()
    {
        Parts.Singletons();
        // Home adds no camera, only the singletons and its controller.
        Parts.Make<HomeSceenController>("Home");
    }

    private static void Tutorial()
    {
        Parts.Singletons();
        Parts.Camera();
        // All of the bubble controller's fields point into this one set of parts. bubbles.Slack
        // and bubbles.Swipe also go to the scene controller below, so both controllers work on the
        // same instances.
        BubbleParts bubbles = Parts.Bubbles();
        TutorialBubbleController controller = Parts.Make<TutorialBubbleController>("Bubbles");
        controller.BubbleRef = bubbles.Prefab;
        controller.BubbleExitAnimationController = bubbles.Exits;
        controller.BubbleBlastEffectController = bubbles.Blasts;
        controller.BubbleShootController = bubbles.Shooter;
        controller.BubbleSlackController = bubbles.Slack;
        controller.BubbleWiperController = bubbles.Wiper;
        controller.SlackTimmerIndicator = bubbles.SlackTimer;

        TutorialHudController hud = Parts.Make<TutorialHudController>("TutorialHud");
        // The buttons call the bubble controller's methods directly and start inactive. The
        // SlackTouch and WiperTouch hints sit one unit to their right at the same heights.
        hud.SlickButton = Parts.Button("Slack", hud.transform, -9.5f, 3.5f, controller.SlackButtonClicked);
        hud.WiperButton = Parts.Button("Wiper", hud.transform, -9.5f, 2.5f, controller.WipperButtonClicked);
        hud.SlickButton.gameObject.SetActive(false);
        hud.WiperButton.gameObject.SetActive(false);

        HUDTutorial hudTutorial = Parts.Make<HUDTutorial>("HUDTutorial");
        // The three highlight labels sit along y 5.4 at x -7, -5 and -3, the same places GameScene
        // gives the Lives, Slacks and Wipers indicators. The four descriptions all sit at the
        // origin. All of them use the triggers Active and DeActive, not Activate and DeActivate.
        string[] parts = { "Lives", "Slacks", "Wipers" };
        string[] descriptions = { "A bubble through a broken floor costs a life", "Slack slows the bubbles down", "Wiper clears the board", "Tap to play" };
        hudTutorial.AnimatorList = new List<Animator>();
        hudTutorial.DiscriptionAnimatorList = new List<Animator>();
        for (int i = 0; i < parts.Length; i++)
            hudTutorial.AnimatorList.Add(Parts.Hint(parts[i] + "Highlight", hudTutorial.transform, -7f + 2f * i, 5.4f, parts[i], "Active", "DeActive"));
        for (int i = 0; i < descriptions.Length; i++)
            hudTutorial.DiscriptionAnimatorList.Add(Parts.Hint("Description" + (i + 1), hudTutorial.transform, 0f, 0f, descriptions[i], "Active", "DeActive"));
        Text overlay = Parts.Label("HUDTutorialOverlay", hudTutorial.transform, 0f, 2f, "Your HUD", false);
        // Show and Hide switch the overlay together with the first highlight and the first
        // description only. GetComponent finds the Text that Hint created on each label object.
        hudTutorial.HUDAnimatior = Parts.Toggles(hudTutorial.gameObject.AddComponent<Animator>(), "Show", "Hide", overlay, hudTutorial.AnimatorList[0].GetComponent<Text>(), hudTutorial.DiscriptionAnimatorList[0].GetComponent<Text>());

        TutorialSceneController tutorial = Parts.Make<TutorialSceneController>("Tutorial");
        tutorial.TutorialBubbleController = controller;
        // Six floor sections, each about 3.67 units wide.
        tutorial.FloorController = Parts.Floors(6);
        tutorial.TutorialHudController = hud;
        tutorial.BubbleSlackController = bubbles.Slack;
        tutorial.HUDTutorial = hudTutorial;
        // The explanation hints share the position (0, 2.5), except ClearHint at y 3.
        tutorial.TrippleBubbleExplore = Parts.Hint("TrippleHint", null, 0f, 2.5f, "Tap the big bubble: it splits in three");
        tutorial.DoubleBubbleExplore = Parts.Hint("DoubleHint", null, 0f, 2.5f, "Tap the double bubble: it splits in two");
        tutorial.SingleBubbleExplore = Parts.Hint("SingleHint", null, 0f, 2.5f, "Tap the blinking bubble: it pops");
        tutorial.SlowMotionExplore = Parts.Hint("SlackHint", null, 0f, 2.5f, "Press Slack to slow the bubbles down");
        tutorial.WiperMotionExplore = Parts.Hint("WiperHint", null, 0f, 2.5f, "Press Wiper to clear the board");
        tutorial.ClearAllExplore = Parts.Hint("ClearHint", null, 0f, 3f, "Pop them all");
        tutorial.SlackTouchIndicator = Parts.Hint("SlackTouch", null, -8.5f, 3.5f, "<- tap");
        tutorial.WiperTouchIndicator = Parts.Hint("WiperTouch", null, -8.5f, 2.5f, "<- tap");
        tutorial.SwipeEffectController = bubbles.Swipe;
        // The crosshair is not stored on any controller here.
        Parts.CrossHair();
    }

    private static void GameScene()
    {
        Parts.Singletons();
        Parts.Camera();
        GameSceneController game = Parts.Make<GameSceneController>("Game");
        // Starting counts are 3 lives, 2 slacks and 2 wipers, against 5, 4 and 4 in the pro
        // values.
        game.GameData = Parts.Asset<GameData>();
        game.GameData.DefaultLife = 3;
        game.GameData.DefaultSlack = 2;
        game.GameData.DefaultWipper = 2;
        game.GameData.AddRefreshCount = 2;
        game.GameData.ProLife = 5;
        game.GameData.ProSlack = 4;
        game.GameData.ProWipper = 4;
        game.CommonSettings = Parts.CommonSettings();

        GameBG background = Parts.Make<GameBG>("Background");
        background.GameBGImage = background.gameObject.AddComponent<Image>();
        background.GameBGData = Parts.Asset<GameBGData>();
        background.GameBGData.GameBGDataModelList = new List<GameBGDataModel>();
        // Five entries, made by casting 1 to 5 to GameBGVarient, each with a sprite named
        // Background1 to Background5.
        for (int i = 1; i <= 5; i++)
            background.GameBGData.GameBGDataModelList.Add(new GameBGDataModel { TileBGVarient = (GameBGVarient)i, TileSprite = Parts.Art("Background" + i) });
        game.GameBG = background;

        // A separate set of bubble parts, all handed to the game bubble controller.
        BubbleParts bubbles = Parts.Bubbles();
        GameBubbleController controller = Parts.Make<GameBubbleController>("Bubbles");
        controller.BubbleRef = bubbles.Prefab;
        controller.BubbleExitAnimationController = bubbles.Exits;
        controller.BubbleBlastEffectController = bubbles.Blasts;
        controller.BubbleShootController = bubbles.Shooter;
        controller.BubbleSlackController = bubbles.Slack;
        controller.BubbleWiperController = bubbles.Wiper;
        controller.BounceRightMin = 2f;
        controller.BounceRightMax = 4f;
        controller.BounceUpMin = 4f;
        controller.BounceUpMax = 7f;
        game.GameBubbleController = controller;
        game.FloorController = Parts.Floors(6);
        game.ObstacleConrtroller = Parts.Obstacles();

        // The message and the loader both sit under InAppCanvas and start inactive. The message
        // gets a visible heading and a hidden overlay label.
        InAppPurchaseController store = Parts.Make<InAppPurchaseController>("InAppPurchase");
        store.InAppSettings = Parts.InAppSettings();
        store.InAppCanvas = Parts.Make<Canvas>("InAppCanvas");
        store.InAppMsg = Parts.Make<InAppMsg>("InAppMsg", store.InAppCanvas.transform, 0f, 1f);
        store.InAppMsg.Heading = Parts.Label("InAppHeading", store.InAppMsg.transform, 0f, 1f);
        store.InAppMsg.HeadingOverlay = Parts.Label("InAppHeadingOverlay", store.InAppMsg.transform, 0f, 1f, "", false);
        store.InAppMsg.currentAnimator = store.InAppMsg.gameObject.AddComponent<Animator>();
        store.InAppMsg.gameObject.SetActive(false);
        store.InAppLoader = Parts.Make<InAppLoader>("InAppLoader", store.InAppCanvas.transform, 0f, 0f);
        Parts.Label("Loading", store.InAppLoader.transform, 0f, 0f, "Loading...");
        store.InAppLoader.gameObject.SetActive(false);
        game.InAppPurchaseController = store;

        // Intro's Animator gets no bindings, and its text label is a child that is visible from
        // the start.
        game.Intro = Parts.Make<Intro>("Intro");
        game.Intro.CurrentAnimator = game.Intro.gameObject.AddComponent<Animator>();
        Parts.Label("IntroText", game.Intro.transform, 0f, 1f, "Get ready!");

        UIHUDController hud = Parts.Screen<UIHUDController>("HUD", UIScreenType.HUD);
        // The indicators line up along y 5.4: lives at -7, slacks at -5, wipers at -3, score at 5
        // and pops at 7.
        hud.LifeIndicator = Indicator("Lives", HUDIndicatorType.Life, hud.transform, -7f);
        hud.SlackIndicator = Indicator("Slacks", HUDIndicatorType.Slack, hud.transform, -5f);
        hud.WiperIndicator = Indicator("Wipers", HUDIndicatorType.Wipper, hud.transform, -3f);
        hud.ScoreIndicator = Indicator("Score", HUDIndicatorType.Score, hud.transform, 5f);
        hud.BubblePopCount = Indicator("Pops", HUDIndicatorType.BubblePop, hud.transform, 7f);
        // The same button positions as in the tutorial, here calling the game bubble controller.
        hud.SlackBtn = Parts.Button("Slack", hud.transform, -9.5f, 3.5f, controller.SlackButtonClicked);
        hud.WipperBtn = Parts.Button("Wiper", hud.transform, -9.5f, 2.5f, controller.WipperButtonClicked);
        game.UIHudController = hud;

        // The game-over screen is typed GameSuccess. Its restart, pro and share buttons call its
        // own methods, and only the pro button's object is stored.
        UIGameOverController gameOver = Parts.Screen<UIGameOverController>("GameOver", UIScreenType.GameSuccess);
        Parts.Label("GameOverTitle", gameOver.transform, 0f, 3f, "Game Over");
        gameOver.CurrentScore = Parts.Label("CurrentScore", gameOver.transform, -1.5f, 2f);
        gameOver.BestScore = Parts.Label("BestScore", gameOver.transform, 1.5f, 2f);
        Parts.Button("Restart", gameOver.transform, 0f, 0f, gameOver.RestartButtonClicked);
        gameOver.ProBtn = Parts.Button("Pro", gameOver.transform, -3f, 0f, gameOver.PurchaseButtonClicked).gameObject;
        Parts.Button("Share", gameOver.transform, 3f, 0f, gameOver.FaceBookButtonClicked);
        // The picker shares the background's GameBGData asset, so both read the same five entries.
        GameBGNodeController nodes = Parts.Make<GameBGNodeController>("BackgroundPicker", gameOver.transform, 0f, -2.5f);
        nodes.GameBGData = background.GameBGData;
        nodes.GameBGNodeList = new List<GameBGNode>();
        for (int i = 1; i <= 5; i++)
        {
            // Tile i sits at x -6 + 2i, giving -4, -2, 0, 2 and 4, with its tick 0.5 above it.
            // Each tile's button calls that node's TileBGSelected.
            GameBGNode node = Parts.Make<GameBGNode>("Tile" + i, nodes.transform, -6f + 2f * i, -2.5f);
            node.Tile = node.gameObject.AddComponent<Image>();
            node.gameObject.AddComponent<Button>().onClick.AddListener(node.TileBGSelected);
            node.Tick = Parts.Make<Image>("Tick" + i, node.transform, -6f + 2f * i, -2f);
            node.Tick.sprite = Parts.Art("Tick");
            nodes.GameBGNodeList.Add(node);
        }
        game.UIGameOverController = gameOver;

        // The pro and share screens are plain UIScreenController objects whose buttons call the
        // screen's own methods.
        UIScreenController pro = Parts.Screen<UIScreenController>("ProScreen", UIScreenType.GamePro);
        Parts.Label("ProTitle", pro.transform, 0f, 2f, "Go Pro: more lives, slacks and wipers, and no ads");
        Parts.Button("ProContinue", pro.transform, -2f, 0f, pro.PurchaseContinueButtonClicked);
        Parts.Button("ProCancel", pro.transform, 2f, 0f, pro.PurchaseCancelButtonClicked);
        Parts.Button("Restore", pro.transform, 0f, -1.5f, pro.RestoreButtonClicked);
        game.ProGameController = pro;

        UIScreenController share = Parts.Screen<UIScreenController>("ShareScreen", UIScreenType.GameFB);
        Parts.Label("ShareTitle", share.transform, 0f, 2f, "Share Bubble Pop on Facebook?");
        Parts.Button("ShareContinue", share.transform, -2f, 0f, share.FacebookContinueButtonClicked);
        Parts.Button("ShareCancel", share.transform, 2f, 0f, share.FacebookCancelButtonClicked);
        game.FBGameController = share;

        game.FacebookController = Parts.Facebook();
        // Both toggles sit at x 9.5. Each gets its own click handler in AudioButton, and then the
        // other button's Refresh is added to the same onClick.
        AudioButton music = AudioButton("Music", AudioClipType.Music, 9.5f, 3.5f);
        AudioButton effects = AudioButton("Effects", AudioClipType.Effetcs, 9.5f, 2.5f);
        music.GetComponent<Button>().onClick.AddListener(effects.Refresh);
        effects.GetComponent<Button>().onClick.AddListener(music.Refresh);
        Parts.CrossHair();
    }

    private static void Demo()
    {
        Parts.Singletons();
        Parts.Camera();
        AdControlerDemo ads = Parts.Make<AdControlerDemo>("AdDemo");
        // Only the ad buttons' game objects are stored on the ad demo.
        ads.AdMobBtn = Parts.Button("AdMob", ads.transform, -2f, 3f, ads.ShowAdMobAd).gameObject;
        ads.UnityAdBtn = Parts.Button("UnityAd", ads.transform, 2f, 3f, ads.ShowUnityAd).gameObject;

        FacebookDemo facebook = Parts.Make<FacebookDemo>("FacebookDemo");
        facebook.FacebookController = Parts.Facebook();
        Parts.Button("Post", facebook.transform, 0f, 1f, facebook.PostToFBAction);

        // One obstacle controller feeds the debug layout and both animation controllers, so all of
        // them drive the same dynamic obstacles. The single controller uses the first bouncer and
        // splitter, the dual one both pairs, and both read the same single-dynamic table.
        ObstacleConrtroller obstacles = Parts.Obstacles();
        ObstacleDebugController layout = Parts.Make<ObstacleDebugController>("ObstacleDebug");
        layout.ObstacleConrtroller = obstacles;
        layout.CombinationType = CombinationType.Both;
        layout.ObstaclePattern = ObstaclePattern.StaticDynamic;
        layout.ObstacleType = ObstacleType.SplitterBouncer;
        layout.AnimationType1 = AnimationType.StaticAnimation;
        layout.AnimationType2 = AnimationType.SingleVertical;

        SingleDynamicAnimationController single = Parts.Make<SingleDynamicAnimationController>("SingleAnimation");
        single.AnimationDataModel = obstacles.SingleDynamicAnimationDataModel;
        single.Bouncer = obstacles.BubbleDynamicBouncer1;
        single.Spliter = obstacles.BubbleDynamicSplitter1;

        DualDynamicAnimationController dual = Parts.Make<DualDynamicAnimationController>("DualAnimation");
        dual.SingleDynamicAnimationDataModel = obstacles.SingleDynamicAnimationDataModel;
        dual.AnimationDataModel = obstacles.DualDynamicAnimationDataModel;
        dual.Bouncer1 = obstacles.BubbleDynamicBouncer1;
        dual.Bouncer2 = obstacles.BubbleDynamicBouncer2;
        dual.Spliter1 = obstacles.BubbleDynamicSplitter1;
        dual.Spliter2 = obstacles.BubbleDynamicSplitter2;
    }

    private static HUDIndicator Indicator(string name, HUDIndicatorType type, Transform hud, float x)
    {
        // Each indicator gets a CanvasGroup, a visible value label and a hidden overlay label, all
        // at its x and y 5.4.
        HUDIndicator indicator = Parts.Make<HUDIndicator>(name, hud, x, 5.4f);
        indicator.HUDIndicatorType = type;
        indicator.CurrentGroup = indicator.gameObject.AddComponent<CanvasGroup>();
        indicator.Value = Parts.Label(name + "Value", indicator.transform, x, 5.4f);
        indicator.ValueOverlay = Parts.Label(name + "Overlay", indicator.transform, x, 5.4f, "", false);
        return indicator;
    }

    /// <summary>
    /// Each button mutes music and effects together, so its click also refreshes the other's icon.
    /// </summary>
    private static AudioButton AudioButton(string name, AudioClipType type, float x, float y)
    {
        AudioButton button = Parts.Make<AudioButton>(name, null, x, y);
        button.AudioButtonType = type;
        // The icon starts with the On sprite. ActiveRef and DeActiveRef hold the On and Off
        // sprites.
        button.CurrentIcon = button.gameObject.AddComponent<Image>();
        button.ActiveRef = Parts.Art(name + "On");
        button.DeActiveRef = Parts.Art(name + "Off");
        button.CurrentIcon.sprite = button.ActiveRef;
        button.gameObject.AddComponent<Button>().onClick.AddListener(button.DualSpriteButtonOnclick);
        return button;
    }
}
