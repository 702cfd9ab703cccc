/*
 * Holds ad identifier strings for each platform: one Unity ID plus a banner and an interstitial ID
 * each for iOS and Android, as an editable asset.
 */
using UnityEngine;

public class AddSettings : ScriptableObject {
    [Header("iOS")]
    public string IOSUnityAddID = string.Empty;
    public string IOSAddMobBannerID = string.Empty;
    public string IOSAddMobInterstitialID = string.Empty;

    [Header("Android")]
    public string AndroidUnityAddID = string.Empty;
    public string AndroidAddMobBannerID = string.Empty;
    public string AndroidAddMobInterstitialID = string.Empty;

}
