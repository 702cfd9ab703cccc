/*
 * Demo screen that starts the ads on its first frame and then, every frame, shows each button only
 * while its ad is ready.
 */
using UnityEngine;


public class AdControlerDemo : MonoBehaviour
{
 public GameObject AdMobBtn;
 public GameObject UnityAdBtn;

    // Start is called before the first frame update
    void Start()
    {
       // Needs AdControler.Instance set by the controller's Awake; this starts both networks
       // before Update begins polling them.
       AdControler.Instance.InitaliseAds(); 
       AdMobBtn.SetActive(false);
       UnityAdBtn.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
         if(AdControler.Instance.IsUnityVideoAddLoaded(AdType.Video1) ||
            AdControler.Instance.IsUnityVideoAddLoaded(AdType.Video2))
         {
             UnityAdBtn.SetActive(true);
         }
         else
         {
             UnityAdBtn.SetActive(false);
         }

         if( AdControler.Instance.IsInterstitialAddsLoaded())
         {
             AdMobBtn.SetActive(true);
         }
         else
         {
             AdMobBtn.SetActive(false);
         }
    }
    //////////////
    public void ShowAdMobAd()
    {
        AdControler.Instance.ShowInterstitialAdds();
        // Hides at once; Update reactivates it once the next interstitial finishes loading.
        AdMobBtn.SetActive(false);
    }
    //////////
    public void ShowUnityAd()
    {
        // Prefers Video1 and falls back to Video2; the button hides even when neither is ready,
        // and Update shows it again on a later frame if one becomes ready.
        if(AdControler.Instance.IsUnityVideoAddLoaded(AdType.Video1))
        {
             AdControler.Instance.ShowVideoAdds(AdType.Video1);
        }
        else if(AdControler.Instance.IsUnityVideoAddLoaded(AdType.Video2))
        {
             AdControler.Instance.ShowVideoAdds(AdType.Video2);
        }
         UnityAdBtn.SetActive(false);
    }
    /////////////////////
}
