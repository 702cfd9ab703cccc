/// <summary>
/// Shared enumerations for ads, animation, audio, Facebook and purchase results, obstacles,
/// tutorial steps and UI events; some are turned into strings or ints in this code, so their member
/// names and values matter.
/// </summary>
public enum AdType
{
    Banner,
    FullScreen,
    Video1,
    Video2
}

public enum AlignmentType
{
    Left,
    Right,
    Bottom
}
/// <summary>
/// The screen and indicator classes pass these member names through ToString as Animator trigger
/// names, so renaming a member breaks the matching trigger.
/// </summary>
public enum AnimationStatus
{
    Show,
    Hide,
    Activate,
    DeActivate
}

public enum AnimationType
{
    StaticAnimation,
    SingleVertical,
    DoubleVertical,
    SimpleHorizontal,
    DooubleHorizontal,
    SingleJump,
    SingleJumpInverse,
    DoubleJump,
    DoubleJumpInverse,

    TopLeft_TrippleJump,
    TopLeft_TrippleJumpBack,
    TopLeft_TrippleJumpBackInverse,

    BotttomLeft_TrippleJump,
    BotttomLeft_TrippleJumpBack,
    BotttomLeft_TrippleJumpBackInverse,

    TopRight_TrippleJump,
    TopRight_TrippleJumpBack,
    TopRight_TrippleJumpBackInverse,

    BottomRight_TrippleJump,
    BottomRight_TrippleJumpBack,
    BottomRight_TrippleJumpBackInverse
}

public enum AnimationVarient
{
    /// <summary>
    /// Numbering starts at 1, so Varient5 is 5 and no member is 0.
    /// </summary>
    Varient1 = 1,
    Varient2,
    Varient3,
    Varient4,
    Varient5
}

/// <summary>
/// Values are set explicitly and leave gaps: None is 0, BGMusic is 1, ButtonClick is 4 and
/// WoodBreak is 21.
/// </summary>
public enum AudioClipRef
{
    None,
    BGMusic = 1,
    ButtonClick = 4,
    LevelSuccess = 8,
    LevelFailed = 9,
    BubbleStart = 10,
    BubbleBreak = 11,
    BubbleLife = 12,
    BubbleSlack = 13,
    BubbleWiper = 14,
    WoodBreak = 21
}

public enum AudioClipType
{
    Music,
    Effetcs
}

public enum CollisionObjectType
{
    LeftBorder,
    RightBorder,
    BottomBase,
    Destroyer,
    BubbleBouncer
}

public enum DifficultyLevel
{
    Simple,
    Medium,
    Hard
}

public enum FBRequestStatus
{
    Success,
    Failed
}

public enum FBRequestStatusLog
{
    Null,
    FBInitSuccess,
    FBInitFailed,
    FBLoginSuccess,
    FBLoginNull,
    FBLoginError,
    FBLoginCanceled,
    FBLoginErrorUnKnown,
    FBShareNull,
    FBShareError,
    FBShareSuccess,
    FBShareCanceled,
    FBShareErrorUnKnown,
    NoInternetConnection
}

public enum FBRequestType
{
    Init,
    Login,
    Share
}

/// <summary>
/// Selects which counter a HUDIndicator shows; CountIndicator handles only Slack and Wipper.
/// </summary>
public enum HUDIndicatorType
{
    Life,
    Slack,
    Wipper,
    Score,
    BubblePop
}

public enum InAppRequestType
{
    Purchase,
    Restore
}

public enum InAppResult
{
    Success,
    Failer,
    InProgress,
    AlreadyPurchased,
    NothingToRestor
}

/// <summary>
/// Purchased and NotPurchased are aliases, so Purchased equals True (0) and NotPurchased equals
/// False (1); a value cannot tell which of its two names was used.
/// </summary>
public enum InAppPurchase
{
    True,
    False,
    Purchased = True,
    NotPurchased = False
}

public enum ObstaclePattern
{
    Non,
    Static,
    Dynamic,
    StaticDynamic
}

public enum ObstaclePosLayout
{
    FullScreen,
    Default,
    Left,
    Right
}

public enum ObstacleType
{
    Non,
    Splitter,
    Bouncer,
    SplitterBouncer,
    BouncerSplitter
}

public enum PlayMode
{
    Tutorial,
    UserPlay,
    ShopDemoPlay
}

public enum Status
{
    Playing,
    GameOver
}

public enum TriggerObjectType
{
    BubbleShooter,
    BubbleSplitter
}

public enum TutorialSteps
{
    Step1,
    Step2,
    Step3,
    Step4,
    Slack,
    Wiper
}

/// <summary>
/// Starts at 1; GameBGData saves these int values in PlayerPrefs with GameBG1 as the default, so
/// renumbering changes what saved selections mean.
/// </summary>
public enum GameBGVarient
{
    GameBG1 = 1,
    GameBG2,
    GameBG3,
    GameBG4,
    GameBG5
}
public enum UIButtonType
{
    Pause,
    Resume,
    Restart,
    Menu,
    RateGameContinue,
    RateGameClosed,
    FBPost,

    Purchase,
    PurchaseCancel,
    PurchaseContinue,

    FacebookCancel,
    FacebookContinue,

    Restore
}
public enum UIScreenType
{
    HUD,
    GameSuccess,
    GamePro,
    GameFB
}

public enum ViewedStatus
{
    Skipped,
    Finished,
    Failed,
    Viewed,
    Closed
}

/// <summary>
/// True is 0 and False is 1 here.
/// </summary>
public enum BoolValue
{
    True,
    False
}

public enum GameVersion
{
    Free,
    Pro
}
public enum BubbleType
{
    Single,
    Double,
    Tripple,
    Life,
    Wipper,
    Slack
}
public enum CombinationType
{
    Non,
    Single,
    Both
}
