/*
 * Keeps one persistent ad manager that loads an AdMob interstitial and starts Unity Ads video,
 * then reports ad outcomes to listeners through the static AdViewed event. InitaliseAds must be
 * called first: it reads the IDs from AddSettings, creates the shared event-argument objects and
 * starts both networks. The interstitial is reloaded after each close and rebuilt after each load
 * failure. Video results arrive later in HandleShowResult, which completes the same
 * AdViewedEventArgs object that ShowVideoAdds began filling.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

using GoogleMobileAds.Api;
//////////////////
public class AdViewedEventArgs : System.EventArgs
{
    /// <summary>
    /// Set by the controller before each AdViewed raise; for videos it is written when the ad is
    /// shown and keeps that value until the next show.
    /// </summary>
    public AdType CurrentAddType;
    /// <summary>
    /// Viewed or Closed for the interstitial; Finished, Failed or Skipped for videos, set by the
    /// show-result callback.
    /// </summary>
    public ViewedStatus CurrentViewedStatus;
}
public class AdLoadedEventArgs : System.EventArgs
{
}

/////////////
public class AdControler : MonoBehaviour
{
    ///////////////////////////////
    private string AddMobInterstitialID;
    /// <summary>
    /// Game ID passed to Advertisement.Initialize; when it is null or empty, video ads are never
    /// initialised.
    /// </summary>
    private string UnityAddID;
    /////////////////////////////
    private string UnityVideoAd1="video";
    /// <summary>
    /// Placement used for every AdType other than Video1.
    /// </summary>
    private string UnityVideoAd2="rewardedVideo";
    ///////////
    public static event System.EventHandler<AdLoadedEventArgs> AdLoaded;
    protected void OnAdLoaded(AdLoadedEventArgs args) {	    if(AdLoaded != null)AdLoaded(this, args);	}
    private AdLoadedEventArgs adLoadedEventArgs=null;
    //////////////////////
    public static event System.EventHandler<AdViewedEventArgs> AdViewed;
    protected void OnAdViewed(AdViewedEventArgs args) {	    if(AdViewed != null)AdViewed(this, args);	}
    /// <summary>
    /// One instance is reused for every AdViewed raise, so a listener that keeps the reference sees
    /// its fields change on the next event.
    /// </summary>
    private AdViewedEventArgs adViewedEventArgs=null;
    ///////////////
    public static AdControler Instance = null;
    ////////////////////
    public  AddSettings AddSettings;
    /////////////////////
    public static bool IsBannerAdShowing;
    //////////////////////////////
    void Awake ()
    {
        // Keeps the first controller as Instance; a later copy destroys its GameObject.
        if (Instance == null)
            Instance = this;
        else if (Instance != this)
             Destroy(gameObject);       
        DontDestroyOnLoad(gameObject);
    }

    public void InitaliseAds()
    {
        //////////////////////////////////////////////
        AddMobInterstitialID=AddSettings.AndroidAddMobInterstitialID;
        ////////////////////////////
        UnityAddID=AddSettings.AndroidUnityAddID;
        //////////////////////////////
        adLoadedEventArgs=new AdLoadedEventArgs();
        // Both argument objects must exist before any show call or ad callback runs, since those
        // write into them.
        adViewedEventArgs=new AdViewedEventArgs();
        /////////////////////
        InitaliseBannerAdds();
        InitaliseInterstitialAdds();
        InitaliseVideoAdds();  
    }
    //////////////////////////////
    public void DummyInitalise()
    {

    }
    //////////////////////////////////
    private void DummyRefresh()
    {

    }
    //////////////////////////////////////
    private void InitaliseBannerAdds()
    {
            
           
    }
    /////////////////
    private void ShowBannerAdds()
    {
        
    }
    //////////////////
    private void HideBannerAdds()
    {
        
    }
    ////////////
    public void DestroyBannerAdds()
    {
       
    }
    ////////////////
    private  InterstitialAd addMobInterstitial=null;
    private void InitaliseInterstitialAdds()
    {
        // Each call builds a new interstitial for the stored ID and starts loading it with a
        // default request.
        addMobInterstitial = new InterstitialAd(AddMobInterstitialID);        
        AdRequest request = new AdRequest.Builder().Build();
        addMobInterstitial.LoadAd(request);
        /////////////
        addMobInterstitial.OnAdLoaded +=OnAdmobInterstitialLoaded;
        addMobInterstitial.OnAdFailedToLoad +=OnAdmobInterstitialFailedToLoad;
        addMobInterstitial.OnAdClosed +=OnAdmobInterstitialClosed;
    }
    private void OnAdmobInterstitialLoaded(object sender,EventArgs args)
    {            
    }
    private void OnAdmobInterstitialFailedToLoad(object sender,EventArgs args)
    {        
          // Drops the failed ad and builds a fresh one, which starts a new load; if that load also
          // fails, this handler runs again.
          if(addMobInterstitial!=null)
          {     DestroyInterstitialAdds();
                InitaliseInterstitialAdds();
          }
    }
    private void OnAdmobInterstitialClosed(object sender,EventArgs args)
    {        
        if(addMobInterstitial!=null)
        {
            // Starts loading the next interstitial on the same object right after a close, so
            // IsInterstitialAddsLoaded turns true again once it arrives.
            AdRequest request = new AdRequest.Builder().Build();
            addMobInterstitial.LoadAd(request);
            ///////////////////
            adViewedEventArgs.CurrentAddType=AdType.FullScreen;
            adViewedEventArgs.CurrentViewedStatus=ViewedStatus.Closed;
            OnAdViewed(adViewedEventArgs);
        }    
    }
    /////////////
    public void ShowInterstitialAdds()
    {
        if(addMobInterstitial!=null)
        {
            if(addMobInterstitial.IsLoaded())
            {
                // AdViewed with Viewed is raised right after Show is called, not when the ad is
                // dismissed; the dismissal is reported separately as Closed.
                addMobInterstitial.Show();
                adViewedEventArgs.CurrentAddType=AdType.FullScreen;
                adViewedEventArgs.CurrentViewedStatus=ViewedStatus.Viewed;
                OnAdViewed(adViewedEventArgs);
            }
        }
    }
    /// <summary>
    /// Returns false when no interstitial object exists yet or its ad has not finished loading.
    /// </summary>
    public  bool IsInterstitialAddsLoaded()
    {
        bool IsAvailable=false;        

        if(addMobInterstitial!=null)
        {
            if(addMobInterstitial.IsLoaded())
            {
                   IsAvailable=true;                
            }
        }
          return IsAvailable;
    }
    //////////
    public void DestroyInterstitialAdds()
    {
        // Unsubscribing before Destroy means the old ad no longer calls this controller's handlers
        // once a new one replaces it.
        if(addMobInterstitial!=null)
        {
            /////////////////////////
            addMobInterstitial.OnAdLoaded -=OnAdmobInterstitialLoaded;
            addMobInterstitial.OnAdFailedToLoad -=OnAdmobInterstitialFailedToLoad;
            addMobInterstitial.OnAdClosed -=OnAdmobInterstitialClosed;
            ///////////////////////////////////////
            addMobInterstitial.Destroy();            
        }
    }
    //////////////////////
    public bool isUnityAddPlaying {get{return Advertisement.isShowing;}    }    	
    public bool isUnityAddSupported {get{return Advertisement.isSupported;}}
    public bool isUnityAddInitialized {get{return Advertisement.isInitialized;}}       
    private void InitaliseVideoAdds()
    {        
        // Skips initialisation when the platform lacks Unity Ads support, when it is already
        // initialised, or when no game ID was set.
        if(!isUnityAddSupported) return;
        ////////////////////////////////////////
        if(isUnityAddInitialized) return;
        //////////
        if(string.IsNullOrEmpty(UnityAddID)) return;        
        /////////////
        Advertisement.Initialize(UnityAddID,false);  
    }   
    ////////////////////
    public void ShowVideoAdds(AdType adType)
    {
        string AdRef;
        // Example: Video1 uses the "video" placement; Video2, FullScreen or any other value uses
        // "rewardedVideo".
        if(adType==AdType.Video1) AdRef=UnityVideoAd1;
        else AdRef=UnityVideoAd2;
        ////////////////
        if(isUnityAddInitialized && Advertisement.IsReady(AdRef))
        {
            // Only the ad type is stored here; the viewed status is filled in when
            // HandleShowResult receives the outcome.
            adViewedEventArgs.CurrentAddType=adType;
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(AdRef,options);
           
        }
    }
    /////////////////////
    void HandleShowResult(ShowResult result) {
        // Each handled outcome sets its status and raises AdViewed with the type stored by
        // ShowVideoAdds; any other result raises nothing.
        switch (result)
        {
            case ShowResult.Finished:                
                  adViewedEventArgs.CurrentViewedStatus=ViewedStatus.Finished;
                  OnAdViewed(adViewedEventArgs);
                break;
            case ShowResult.Failed:
                 adViewedEventArgs.CurrentViewedStatus=ViewedStatus.Failed;
                 OnAdViewed(adViewedEventArgs);
                break;
            case ShowResult.Skipped:
                adViewedEventArgs.CurrentViewedStatus=ViewedStatus.Skipped;
                OnAdViewed(adViewedEventArgs);                
                break;
        }
    }
    /////////////////
    public bool IsUnityVideoAddLoaded(AdType adType)
    {
        // Uses the same placement mapping and readiness test as ShowVideoAdds.
        bool IsAvailable=false;
        string AdRef;
        if(adType==AdType.Video1) AdRef=UnityVideoAd1;
        else AdRef=UnityVideoAd2;
        ////////////////
        if(isUnityAddInitialized && Advertisement.IsReady(AdRef))
        {
           IsAvailable=true;          
        }
         return IsAvailable;
    }
}
