/*
 * Builds in code the objects, components, placeholder assets and animator bindings that the
 * loaders in Scenes need. Make creates a named object at a world position under an optional
 * parent, and most other builders start from it. They then add renderers, colliders, labels or
 * buttons that carry blank named sprites. Animator behaviour is imitated by binding trigger names
 * to callbacks: Toggles and OneShot send triggers through Switch, which enables or disables
 * renderers, behaviours and game objects. Where builders refer to each other's results, such as
 * the slack and wiper controllers sharing one swipe effect, the shared part is built first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// The bubble controllers and the objects they pool, built as the scene files would hold them.
/// </summary>
public class BubbleParts
{
    /// <summary>
    /// Prefab holds the value Host.Prefab returned for the bubble template, while the controllers
    /// below are live scene objects. Slack and Wiper both refer to the same Swipe instance.
    /// </summary>
    public Bubble Prefab;
    public BubbleExitAnimationController Exits;
    public BubbleBlastEffectController Blasts;
    public BubbleShootController Shooter;
    public BubbleSlackController Slack;
    public BubbleWiperController Wiper;
    public SwipeEffectController Swipe;
    public TimmerIndicator SlackTimer;
}

/// <summary>
/// The builders that more than one scene needs: what a scene file would hold, made in code. Art and
/// sound are blank, named placeholders.
/// </summary>
public static class Parts
{
    /// <summary>
    /// x and y are world coordinates, not offsets from the parent, because the position is written
    /// after the parent is attached. z is always 0, the plane that the camera at z -10 looks at.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        gameObject.transform.position = new Vector3(x, y, 0f);
        return gameObject;
    }

    /// <summary>
    /// Creates the object through Make and returns the single component of type T that is added to
    /// it.
    /// </summary>
    public static T Make<T>(string name, Transform parent = null, float x = 0f, float y = 0f) where T : Component
    {
        return Make(name, parent, x, y).AddComponent<T>();
    }

    /// <summary>
    /// Returns a new sprite whose only field set here is its name.
    /// </summary>
    public static Sprite Art(string name)
    {
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }

    /// <summary>
    /// The sprite comes from Art under the given name. With visible false the renderer starts
    /// disabled, so a later trigger can show it.
    /// </summary>
    public static SpriteRenderer Sprite(GameObject gameObject, string art, bool visible = true)
    {
        SpriteRenderer renderer = gameObject.AddComponent<SpriteRenderer>();
        renderer.sprite = Art(art);
        renderer.enabled = visible;
        return renderer;
    }

    /// <summary>
    /// With visible false only the Text component is disabled, while the object itself stays
    /// active.
    /// </summary>
    public static Text Label(string name, Transform parent, float x, float y, string text = "", bool visible = true)
    {
        Text label = Make<Text>(name, parent, x, y);
        label.text = text;
        label.enabled = visible;
        return label;
    }

    /// <summary>
    /// The Image sprite is named after the button plus "Button", so "Slack" gives "SlackButton".
    /// onClick is the only listener added here.
    /// </summary>
    public static Button Button(string name, Transform parent, float x, float y, UnityAction onClick)
    {
        Button button = Make<Button>(name, parent, x, y);
        button.gameObject.AddComponent<Image>().sprite = Art(name + "Button");
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Binds the animator's show and hide triggers to the parts they switch, as its clips would;
    /// with no parts given, the drawn components of the animator's own object.
    /// </summary>
    public static Animator Toggles(Animator animator, string on, string off, params object[] parts)
    {
        // Both lambdas capture the same parts array, so the on and off triggers always act on
        // identical targets.
        animator.Bind(on, self => Switch(self, parts, true));
        animator.Bind(off, self => Switch(self, parts, false));
        return animator;
    }

    private static void Switch(Animator self, object[] parts, bool visible)
    {
        // The fallback list is built each time a trigger fires, not at bind time, so components
        // added after Toggles or OneShot is called are still found. Whatever GetComponent returns
        // that matches none of the tests below, including null, is skipped.
        object[] targets = parts.Length > 0 ? parts : new object[] { self.GetComponent<SpriteRenderer>(), self.GetComponent<Graphic>(), self.GetComponent<Collider2D>() };
        // The three checks are independent: a part that matches more than one is switched by each
        // matching check.
        foreach (object part in targets)
        {
            if (part is Renderer) ((Renderer)part).enabled = visible;
            if (part is Behaviour) ((Behaviour)part).enabled = visible;
            // A GameObject part is activated or deactivated as a whole, children included.
            if (part is GameObject) ((GameObject)part).SetActive(visible);
        }
    }

    /// <summary>
    /// A one-shot effect's animator: its "Activate" clip shows the parts for about a second of game
    /// time and ends hidden, unless a later trigger came first; "DeActivate" hides at once.
    /// </summary>
    public static Animator OneShot(Animator animator, params object[] parts)
    {
        animator.Bind("Activate", self =>
        {
            Switch(self, parts, true);
            // The coroutine runs on the first MonoBehaviour found on the animator's object, so
            // that object needs one. The trigger count captured now lets EndClip tell whether
            // anything was triggered during the wait.
            self.GetComponent<MonoBehaviour>().StartCoroutine(EndClip(self, self.Triggers.Count));
        });
        return animator.Bind("DeActivate", self => Switch(self, parts, false));
    }

    private static IEnumerator EndClip(Animator animator, int triggers)
    {
        yield return new WaitForSeconds(1f);
        // For example, Activate runs with Triggers.Count at 4 and nothing follows within the
        // second, so the count is still 4 and DeActivate fires. If a second Activate raises the
        // count to 5, this hide is skipped, and the newer coroutine decides instead.
        if (animator.Triggers.Count == triggers) animator.SetTrigger("DeActivate");
    }

    /// <summary>
    /// An animator whose object shows only between its on and off triggers.
    /// </summary>
    public static Animator Hint(string name, Transform parent, float x, float y, string text, string on = "Activate", string off = "DeActivate")
    {
        // The label starts hidden and Toggles gets no parts, so the triggers switch the label's
        // own Text through Switch's fallback list.
        Text label = Label(name, parent, x, y, text, false);
        return Toggles(label.gameObject.AddComponent<Animator>(), on, off);
    }

    public static T Asset<T>() where T : ScriptableObject, new()
    {
        // Returns a fresh instance on every call, so two callers share settings only when one
        // reference is passed on, as GameScene does with the background data.
        return ScriptableObject.CreateInstance<T>();
    }

    public static T Screen<T>(string name, UIScreenType type, Transform parent = null) where T : UIScreenController
    {
        // The screen controller, its CanvasGroup and its Animator all sit on one object. The
        // animator gets no trigger bindings here.
        GameObject gameObject = Make(name, parent);
        T screen = gameObject.AddComponent<T>();
        screen.CurrentScreenType = type;
        screen.CurrentCanvasGroup = gameObject.AddComponent<CanvasGroup>();
        screen.ScreenAnimator = gameObject.AddComponent<Animator>();
        return screen;
    }

    public static Camera Camera()
    {
        Camera camera = Make<Camera>("Main Camera");
        // Orthographic size 6 makes the view 12 units tall, from y -6 to 6. The HUD row at y 5.4
        // therefore sits near the top edge, and the Destroyer at y -7 lies just below the view.
        camera.orthographicSize = 6f;
        camera.transform.position = new Vector3(0f, 0f, -10f);
        return camera;
    }

    /// <summary>
    /// The app's singletons, in every scene; a later copy destroys itself in its Awake.
    /// </summary>
    public static void Singletons()
    {
        AudioPlayerController audio = Make<AudioPlayerController>("AudioPlayer");
        // Each reference in this array gets exactly one entry in the player's list. A reference
        // left out of the array gets no clip.
        AudioClipRef[] played = { AudioClipRef.BGMusic, AudioClipRef.ButtonClick, AudioClipRef.BubbleStart, AudioClipRef.BubbleBreak, AudioClipRef.BubbleLife, AudioClipRef.BubbleSlack, AudioClipRef.BubbleWiper, AudioClipRef.WoodBreak };
        foreach (AudioClipRef clip in played)
        {
            AudioClipInfo info = new AudioClipInfo();
            info.AudioClipRef = clip;
            // Only BGMusic is typed as music; every other clip counts as an effect.
            info.AudioClipType = clip == AudioClipRef.BGMusic ? AudioClipType.Music : AudioClipType.Effetcs;
            // The music clip holds 44100 × 60 samples in two channels at 44100 Hz, which is 60
            // seconds of stereo. Each effect holds 22050 samples in one channel at 44100 Hz, which
            // is half a second of mono.
            info.AudioClip = clip == AudioClipRef.BGMusic ? AudioClip.Create(clip.ToString(), 44100 * 60, 2, 44100, false) : AudioClip.Create(clip.ToString(), 22050, 1, 44100, false);
            audio.AudioClipInfoList.Add(info);
        }

        // A new settings asset on each call, stored only on the Ads controller created below.
        AddSettings settings = Asset<AddSettings>();
        settings.AndroidUnityAddID = "1500001";
        settings.AndroidAddMobBannerID = "ca-app-pub-0000000000000000/1000000001";
        settings.AndroidAddMobInterstitialID = "ca-app-pub-0000000000000000/1000000002";
        Make<AdControler>("Ads").AddSettings = settings;
    }

    public static CommonSettings CommonSettings()
    {
        CommonSettings settings = Asset<CommonSettings>();
        settings.CompanyName = "Bubble Works";
        settings.GameName = "Bubble Pop";
        settings.AndroidBunddleId = "com.bubbleworks.bubblepop";
        // The free and pro entries differ only in Apple ID, bundle ID and leaderboard ID. The
        // Android bundle ID is a single value.
        settings.IOSFreeGameData = new IOSData { AppleID = "1000000001", BunddleId = "com.bubbleworks.bubblepop", LeaderBoardID = "bubblepop.free.best" };
        settings.IOSProGameData = new IOSData { AppleID = "1000000002", BunddleId = "com.bubbleworks.bubblepop.pro", LeaderBoardID = "bubblepop.pro.best" };
        return settings;
    }

    public static FacebookController Facebook()
    {
        // Each call makes a new settings asset and a new controller object, so GameScene and Demo
        // each get their own.
        FBSettings settings = Asset<FBSettings>();
        settings.CompanyName = "Bubble Works";
        settings.GameName = "Bubble Pop";
        settings.FacebookAppID = "100000000000001";
        settings.FacebookPageID = "bubblepop";
        settings.FacebookImageURL = "https://example.com/bubblepop/share.png";
        settings.FacebookDiscription = "Pop the bubbles before they break the floor!";
        FacebookController facebook = Make<FacebookController>("Facebook");
        facebook.FBSettings = settings;
        return facebook;
    }

    public static CrossHair CrossHair()
    {
        CrossHair crossHair = Make<CrossHair>("CrossHair");
        Sprite(crossHair.gameObject, "CrossHair");
        // The crosshair sprite is visible from the start, and its Animator gets no trigger
        // bindings here.
        crossHair.CurrentAnimator = crossHair.gameObject.AddComponent<Animator>();
        return crossHair;
    }

    public static CountIndicator Count(string name, HUDIndicatorType type, float x, float y)
    {
        CountIndicator indicator = Make<CountIndicator>(name, null, x, y);
        indicator.HUDIndicatorType = type;
        // Both labels sit at the indicator's own world position and start hidden.
        indicator.CountRef = Label(name + "Value", indicator.transform, x, y, "", false);
        indicator.CountOverlayRef = Label(name + "Overlay", indicator.transform, x, y, "", false);
        // Only CountRef is passed to OneShot, so Activate shows the number for about a second. The
        // animator never switches the overlay label.
        indicator.CurrentAnimator = OneShot(indicator.gameObject.AddComponent<Animator>(), indicator.CountRef);
        return indicator;
    }

    public static BubbleColor BubbleColor()
    {
        BubbleColor colors = Asset<BubbleColor>();
        // Three plain bubble colours, followed by a main shade and a second shade for each of the
        // life, slack and wiper bubbles.
        colors.SingleBubbleColor = new Color(1f, 0.3f, 0.3f);
        colors.DoubleBubbleColor = new Color(1f, 0.6f, 0.1f);
        colors.TrippleBubbleColor = new Color(0.6f, 0.3f, 1f);
        colors.LifeBubbleColor = new Color(0.2f, 0.9f, 0.3f);
        colors.SlackBubbleColor = new Color(0.2f, 0.6f, 1f);
        colors.WipperBubbleColor = new Color(1f, 0.9f, 0.2f);
        colors.LifeBubbleColor1 = new Color(0.1f, 0.7f, 0.2f);
        colors.SlackBubbleColor1 = new Color(0.1f, 0.4f, 0.8f);
        colors.WipperBubbleColor1 = new Color(0.8f, 0.7f, 0.1f);
        return colors;
    }

    /// <summary>
    /// The bubble prefab, the pools' controllers and their prefabs, slack and wiper with their
    /// indicators and effects.
    /// </summary>
    public static BubbleParts Bubbles()
    {
        // The build order follows the references: the swipe effect and slack timer exist before
        // the slack controller that points to them, and the wiper reuses the same swipe instance.
        BubbleParts parts = new BubbleParts();

        Bubble bubble = Make<Bubble>("Bubble");
        bubble.CurrentAnimator = bubble.gameObject.AddComponent<Animator>();
        bubble.BubbleSprite = Sprite(bubble.gameObject, "Bubble");
        bubble.gameObject.AddComponent<Rigidbody2D>();
        // The bubble's solid circle has radius 0.6, larger than the shooter's 0.5 trigger below.
        bubble.gameObject.AddComponent<CircleCollider2D>().radius = 0.6f;
        bubble.BubbleColor = BubbleColor();
        // DefaultBubble reads the sprite that Sprite has just assigned, so this line must follow
        // that call.
        bubble.DefaultBubble = bubble.BubbleSprite.sprite;
        bubble.LifeBubble = Art("LifeBubble");
        bubble.SlackBubble = Art("SlackBubble");
        bubble.WipperBubble = Art("WiperBubble");
        // The pool controllers receive Host.Prefab's return values, not the objects built here.
        parts.Prefab = Host.Prefab(bubble);

        BubbleExitAnimation exit = Make<BubbleExitAnimation>("BubbleExit");
        Sprite(exit.gameObject, "BubbleExit", false);
        // The exit sprite starts hidden. OneShot with no parts toggles the object's own
        // SpriteRenderer through the fallback list.
        exit.CurrentAnimator = OneShot(exit.gameObject.AddComponent<Animator>());
        parts.Exits = Make<BubbleExitAnimationController>("BubbleExits");
        parts.Exits.BubbleExitAnimationRef = Host.Prefab(exit);

        parts.Blasts = Make<BubbleBlastEffectController>("BlastEffects");
        parts.Blasts.BubbleBlastEffect = Host.Prefab(Make<ParticleSystem>("BlastEffect"));

        BubbleShooter shooter = Make<BubbleShooter>("BubbleShooter");
        shooter.TriggerObjectType = TriggerObjectType.BubbleShooter;
        // The shooter's collider is a trigger that starts disabled, so it detects nothing until
        // enabled. Its sprite starts hidden too.
        CircleCollider2D shot = shooter.gameObject.AddComponent<CircleCollider2D>();
        shot.isTrigger = true;
        shot.enabled = false;
        shot.radius = 0.5f;
        shooter.CurrentCollider = shot;
        Sprite(shooter.gameObject, "Shot", false);
        shooter.CurrentAnimator = shooter.gameObject.AddComponent<Animator>();
        parts.Shooter = Make<BubbleShootController>("Shooters");
        parts.Shooter.BubbleShooterRef = Host.Prefab(shooter);

        parts.Swipe = Make<SwipeEffectController>("SwipeEffect", null, 0f, 0f);
        Sprite(parts.Swipe.gameObject, "Swipe", false);
        // One swipe effect, hidden until Activate and then shown for about a second.
        parts.Swipe.CurrentAnimator = OneShot(parts.Swipe.gameObject.AddComponent<Animator>());

        parts.SlackTimer = Make<TimmerIndicator>("SlackTimer", null, 0f, 3.5f);
        Sprite(parts.SlackTimer.gameObject, "Timer", false);
        // The timer sits at y 3.5 and is shown and hidden through its own SpriteRenderer.
        parts.SlackTimer.SlackTimmerAnimator = Toggles(parts.SlackTimer.gameObject.AddComponent<Animator>(), "Activate", "DeActivate");

        parts.Slack = Make<BubbleSlackController>("Slack Controller");
        parts.Slack.SwipeEffectController = parts.Swipe;
        parts.Slack.SlackAnimatorController = parts.Slack.gameObject.AddComponent<Animator>();
        parts.Slack.SlackTimmerIndicator = parts.SlackTimer;
        // The slack count sits at (-1, 1) and the wiper count at (1, 1), each with its own value
        // and overlay labels.
        parts.Slack.SlackCountIndicator = Count("SlackCount", HUDIndicatorType.Slack, -1f, 1f);
        parts.Slack.SlackValue = 0.5f;

        parts.Wiper = Make<BubbleWiperController>("Wiper Controller");
        parts.Wiper.WipperCountIndicator = Count("WiperCount", HUDIndicatorType.Wipper, 1f, 1f);
        parts.Wiper.SwipeEffectController = parts.Swipe;
        return parts;
    }

    /// <summary>
    /// Floor sections along the bottom, a border at each side of the screen and a Destroyer under
    /// the floors.
    /// </summary>
    public static FloorController Floors(int sections)
    {
        FloorController controller = Make<FloorController>("Floors");
        controller.FloorList = new List<Floor>();
        // The floors divide 22 units evenly. With 6 sections each is about 3.67 wide, and floor i
        // is centred at -11 + width × (i + 0.5), so the first centre is about -9.17 and the last
        // about 9.17, covering -11 to 11. With zero sections the loop is skipped and only the
        // borders and Destroyer are made.
        float width = 22f / sections;
        for (int i = 0; i < sections; i++)
        {
            Floor floor = Make<Floor>("Floor" + (i + 1), controller.transform, -11f + width * (i + 0.5f), -4.5f);
            floor.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(width, 0.5f);
            // Each floor's collider is tagged BottomBase. Its planks and splinters are children
            // placed at the floor's x and the same y.
            floor.gameObject.AddComponent<CollisionObject>().CollisionObjectType = CollisionObjectType.BottomBase;
            floor.FloorObject = Make("Planks" + (i + 1), floor.transform, floor.transform.position.x, -4.5f);
            SpriteRenderer planks = Sprite(floor.FloorObject, "Planks");
            floor.ParticleEffect = Make("Splinters" + (i + 1), floor.transform, floor.transform.position.x, -4.5f);
            Sprite(floor.ParticleEffect, "Splinters");
            // The splinters start inactive, and no trigger bound here ever activates them.
            floor.ParticleEffect.SetActive(false);
            floor.CurrentAnimator = floor.gameObject.AddComponent<Animator>();
            // Spawn and Hide switch only the planks renderer, never the floor's collider or the
            // splinters.
            Toggles(floor.CurrentAnimator, "Spawn", "Hide", planks);
            // Refresh only re-enables the planks. planks is declared inside the loop body, so each
            // lambda captures its own floor's renderer and not the last one.
            floor.CurrentAnimator.Bind("Refresh", self => planks.enabled = true);
            controller.FloorList.Add(floor);
        }

        // Each border is a 1 × 40 collider. The side and the -0.5 or 0.5 offset go to
        // ObjectAlignment, and the border's x is not set here.
        Border("LeftBorder", CollisionObjectType.LeftBorder, AlignmentType.Left, -0.5f);
        Border("RightBorder", CollisionObjectType.RightBorder, AlignmentType.Right, 0.5f);

        // The Destroyer is 40 wide at y -7, below the floors at -4.5.
        CollisionObject destroyer = Make<CollisionObject>("Destroyer", null, 0f, -7f);
        destroyer.CollisionObjectType = CollisionObjectType.Destroyer;
        destroyer.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(40f, 1f);
        return controller;
    }

    private static void Border(string name, CollisionObjectType type, AlignmentType side, float offset)
    {
        CollisionObject border = Make<CollisionObject>(name);
        border.CollisionObjectType = type;
        border.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1f, 40f);
        ObjectAlignment alignment = border.gameObject.AddComponent<ObjectAlignment>();
        alignment.Alignment = side;
        alignment.Offset = offset;
    }

    private static T Obstacle<T>(string name, Transform parent, float x, float y, bool trigger) where T : Component
    {
        T obstacle = Make<T>(name, parent, x, y);
        Collider2D collider;
        // Triggers get a circle and solid obstacles a box. Splitter and Bouncer cast the collider
        // back to these exact types, so the flag must match the caller.
        if (trigger) collider = obstacle.gameObject.AddComponent<CircleCollider2D>();
        else collider = obstacle.gameObject.AddComponent<BoxCollider2D>();
        collider.isTrigger = trigger;
        // The collider and the sprite both start off. The Toggles fallback switches the
        // SpriteRenderer and the Collider2D together, so Activate also turns collision on.
        collider.enabled = false;
        // TrimEnd drops trailing 1s and 2s, so "StaticSplitter1" and "StaticSplitter2" share the
        // sprite name "StaticSplitter".
        Sprite(obstacle.gameObject, name.TrimEnd('1', '2'), false);
        Toggles(obstacle.gameObject.AddComponent<Animator>(), "Activate", "DeActivate");
        return obstacle;
    }

    /// <summary>
    /// The eight obstacles (each dynamic one the child of a rig), the five animation tables and a
    /// pattern list whose first layout comes within the first few single pops.
    /// </summary>
    public static ObstacleConrtroller Obstacles()
    {
        ObstacleConrtroller controller = Make<ObstacleConrtroller>("Obstacles");
        // Static obstacles hang directly under the controller, while each dynamic one gets its own
        // rig under it. All rigs are made at x 0, so every obstacle starts at (0, 0).
        Transform rigs = controller.transform;
        controller.BubbleStaticSplitter1 = Splitter<BubbleStaticSplitter>("StaticSplitter1", rigs, (splitter, animator) => splitter.CurrentAnimator = animator);
        controller.BubbleStaticSplitter2 = Splitter<BubbleStaticSplitter>("StaticSplitter2", rigs, (splitter, animator) => splitter.CurrentAnimator = animator);
        controller.BubbleStaticBouncer1 = Bouncer<BubbleStaticBouncer>("StaticBouncer1", rigs, (bouncer, animator) => bouncer.CurrentAnimator = animator);
        controller.BubbleStaticBouncer2 = Bouncer<BubbleStaticBouncer>("StaticBouncer2", rigs, (bouncer, animator) => bouncer.CurrentAnimator = animator);
        controller.BubbleDynamicSplitter1 = Splitter<BubbleDynamicSplitter>("DynamicSplitter1", Make("SplitterRig1", rigs).transform, (splitter, animator) => splitter.CurrentAnimator = animator);
        controller.BubbleDynamicSplitter2 = Splitter<BubbleDynamicSplitter>("DynamicSplitter2", Make("SplitterRig2", rigs).transform, (splitter, animator) => splitter.CurrentAnimator = animator);
        controller.BubbleDynamicBouncer1 = Bouncer<BubbleDynamicBouncer>("DynamicBouncer1", Make("BouncerRig1", rigs).transform, (bouncer, animator) => bouncer.CurrentAnimator = animator);
        controller.BubbleDynamicBouncer2 = Bouncer<BubbleDynamicBouncer>("DynamicBouncer2", Make("BouncerRig2", rigs).transform, (bouncer, animator) => bouncer.CurrentAnimator = animator);

        controller.SingleStaticAnimationDataModel = Asset<SingleStaticAnimationDataModel>();
        controller.SingleStaticAnimationDataModel.StaticAnimationDataList = new List<AnimationData>
        {
            new AnimationData { AnimationType = AnimationType.StaticAnimation, AnimationTypeValue = 0, AnimationVarientValue = 1, MinPositionValue = -4f, MaxPositionValue = 4f }
        };
        controller.SingleDynamicAnimationDataModel = Asset<SingleDynamicAnimationDataModel>();
        controller.SingleDynamicAnimationDataModel.DynamicAnimationDataList = new List<AnimationData>
        {
            new AnimationData { AnimationType = AnimationType.SingleVertical, AnimationTypeValue = 1, AnimationVarientValue = 3, MinPositionValue = -4f, MaxPositionValue = 4f },
            new AnimationData { AnimationType = AnimationType.SimpleHorizontal, AnimationTypeValue = 3, AnimationVarientValue = 2, MinPositionValue = -2f, MaxPositionValue = 2f }
        };
        controller.DualStaticAnimationDataModel = Asset<DualStaticAnimationDataModel>();
        // In the combination tables the first obstacle ranges from -6 to -2 and the second from 2
        // to 6, so the pair sits on opposite sides of the centre.
        controller.DualStaticAnimationDataModel.DualStaticAnimationCombinationDataList = new List<AnimationCombinationData>
        {
            new AnimationCombinationData { AnimationType1 = AnimationType.StaticAnimation, AnimationType2 = AnimationType.StaticAnimation, MinPositionValue1 = -6f, MaxPositionValue1 = -2f, MinPositionValue2 = 2f, MaxPositionValue2 = 6f, Varient1 = 1, Varient2 = 1 }
        };
        controller.DualDynamicAnimationDataModel = Asset<DualDynamicAnimationDataModel>();
        controller.DualDynamicAnimationDataModel.DualDynamicAnimationCombinationDataList = new List<AnimationCombinationData>
        {
            new AnimationCombinationData { AnimationType1 = AnimationType.SingleVertical, AnimationType2 = AnimationType.SingleVertical, MinPositionValue1 = -6f, MaxPositionValue1 = -2f, MinPositionValue2 = 2f, MaxPositionValue2 = 6f, Varient1 = 1, Varient2 = 2 }
        };
        controller.StaticDynamicAnimationDataModel = Asset<StaticDynamicAnimationDataModel>();
        controller.StaticDynamicAnimationDataModel.StaticDynamicAnimationCombinationDataList = new List<AnimationCombinationData>
        {
            new AnimationCombinationData { AnimationType1 = AnimationType.SingleVertical, AnimationType2 = AnimationType.StaticAnimation, MinPositionValue1 = -6f, MaxPositionValue1 = -2f, MinPositionValue2 = 2f, MaxPositionValue2 = 6f, Varient1 = 1, Varient2 = 1 }
        };

        ObstacleLayoutPattern first = Asset<ObstacleLayoutPattern>();
        // The first pattern has one Simple group. Its two layout entries split 0 to 99 into
        // halves: splitter 0 to 49, bouncer 50 to 99.
        first.LayoutPatternGroupList = new List<LayoutPatternGroup> { new LayoutPatternGroup { DifficultyLevel = DifficultyLevel.Simple, StartDelay = 3, MinValue = 2, MaxValue = 4, TotalObstacle = 2 } };
        first.ObstacleLayoutPatternDataList = new List<LayoutPatternData>
        {
            new LayoutPatternData { CombinationType = CombinationType.Single, ObstaclePattern = ObstaclePattern.Static, ObstacleType = ObstacleType.Splitter, MinValue = 0, MaxValue = 49 },
            new LayoutPatternData { CombinationType = CombinationType.Single, ObstaclePattern = ObstaclePattern.Static, ObstacleType = ObstacleType.Bouncer, MinValue = 50, MaxValue = 99 }
        };
        first.DynamicAnimationsDataList = new List<DynamicAnimationsData> { new DynamicAnimationsData { DynamicAnimationType = AnimationType.SingleVertical, AnimationVarient = AnimationVarient.Varient1, MinValue = 0, MaxValue = 99 } };
        // Both fields point to the same list object, so editing one edits the other.
        first.DynamicAnimationsCombinationDataList = first.DynamicAnimationsDataList;

        ObstacleLayoutPattern second = Asset<ObstacleLayoutPattern>();
        // Two groups. Hard has the longer start delay and three obstacles where Medium has two.
        second.LayoutPatternGroupList = new List<LayoutPatternGroup>
        {
            new LayoutPatternGroup { DifficultyLevel = DifficultyLevel.Medium, StartDelay = 2, MinValue = 3, MaxValue = 6, TotalObstacle = 2 },
            new LayoutPatternGroup { DifficultyLevel = DifficultyLevel.Hard, StartDelay = 4, MinValue = 3, MaxValue = 6, TotalObstacle = 3 }
        };
        // Four layout entries split 0 to 99 into quarters of 25 values each, with no gaps.
        second.ObstacleLayoutPatternDataList = new List<LayoutPatternData>
        {
            new LayoutPatternData { CombinationType = CombinationType.Single, ObstaclePattern = ObstaclePattern.Dynamic, ObstacleType = ObstacleType.Splitter, MinValue = 0, MaxValue = 24 },
            new LayoutPatternData { CombinationType = CombinationType.Both, ObstaclePattern = ObstaclePattern.Static, ObstacleType = ObstacleType.SplitterBouncer, MinValue = 25, MaxValue = 49 },
            new LayoutPatternData { CombinationType = CombinationType.Both, ObstaclePattern = ObstaclePattern.Dynamic, ObstacleType = ObstacleType.Bouncer, MinValue = 50, MaxValue = 74 },
            new LayoutPatternData { CombinationType = CombinationType.Both, ObstaclePattern = ObstaclePattern.StaticDynamic, ObstacleType = ObstacleType.BouncerSplitter, MinValue = 75, MaxValue = 99 }
        };
        // The two animation entries split 0 to 99 as 60 values to 40.
        second.DynamicAnimationsDataList = new List<DynamicAnimationsData>
        {
            new DynamicAnimationsData { DynamicAnimationType = AnimationType.SingleVertical, AnimationVarient = AnimationVarient.Varient2, MinValue = 0, MaxValue = 59 },
            new DynamicAnimationsData { DynamicAnimationType = AnimationType.SimpleHorizontal, AnimationVarient = AnimationVarient.Varient1, MinValue = 60, MaxValue = 99 }
        };
        // A new list, but it holds the same SingleVertical entry object as the list above.
        second.DynamicAnimationsCombinationDataList = new List<DynamicAnimationsData> { second.DynamicAnimationsDataList[0] };
        controller.ObstacleLayoutPatternList = new List<ObstacleLayoutPattern> { first, second };
        return controller;
    }

    private static T Splitter<T>(string name, Transform parent, System.Action<T, Animator> wire) where T : TriggerObject
    {
        // Placed at the parent's world x, which is 0 for every caller here.
        T splitter = Obstacle<T>(name, parent, parent.position.x, 0f, true);
        splitter.TriggerObjectType = TriggerObjectType.BubbleSplitter;
        ((CircleCollider2D)splitter.GetComponent<Collider2D>()).radius = 0.4f;
        // The caller's lambda stores the animator that Obstacle added.
        wire(splitter, splitter.GetComponent<Animator>());
        return splitter;
    }

    private static T Bouncer<T>(string name, Transform parent, System.Action<T, Animator> wire) where T : CollisionObject
    {
        T bouncer = Obstacle<T>(name, parent, parent.position.x, 0f, false);
        bouncer.CollisionObjectType = CollisionObjectType.BubbleBouncer;
        ((BoxCollider2D)bouncer.GetComponent<Collider2D>()).size = new Vector2(2f, 0.4f);
        wire(bouncer, bouncer.GetComponent<Animator>());
        return bouncer;
    }

    public static InAppSettings InAppSettings()
    {
        InAppSettings settings = Asset<InAppSettings>();
        // One non-consumable Pro product, whose ID equals the pro bundle ID in CommonSettings.
        settings.InAppProductDataList = new List<InAppProductData>
        {
            new InAppProductData { InAppProductName = InAppProductName.Pro, InAppProductType = ProductType.NonConsumable, InAppProductID = "com.bubbleworks.bubblepop.pro" }
        };
        return settings;
    }
}
