/*
 * Posts a link to the game's Facebook page to the user's feed. It first brings the SDK to the
 * state it needs and reports every stage through the static FBPostResultEvent. FBShareLink is the
 * entry point: it initialises the SDK or logs the user in when needed, and the init and login
 * callbacks call FBShareLink again on success so the flow resumes. Once logged in, the feed share
 * runs after a short coroutine delay, and OnHandleShareLinkResult sorts its outcome. Share text
 * and URLs are copied from FBSettings in Awake.
 */
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FacebookController : MonoBehaviour
{
    public FBSettings FBSettings;
    private string CompanyName = string.Empty;
    private string GameName = string.Empty;
    private string ShareLink = string.Empty;
    private string ImageURL = string.Empty;
    private string Discription = string.Empty;
    /// <summary>
    /// Starts with a no-op delegate, so raising it with no subscribers does nothing. Because it is
    /// static, each listener hears results from every controller instance.
    /// </summary>
    public static event Action<FBRequestType, FBRequestStatus, FBRequestStatusLog> FBPostResultEvent = delegate { };
    protected void OnFBPostResultEvent(FBRequestType requestType, FBRequestStatus requestStatus, FBRequestStatusLog requestStatusLog)
    {
        if (FBPostResultEvent != null)
        {
            FBPostResultEvent(requestType, requestStatus, requestStatusLog);
        }
    }
    /// <summary>
    /// FBSettings must be assigned before Awake runs. ShareLink is the page ID appended to the
    /// Facebook base URL, and the other values are copied as they are.
    /// </summary>
    void Awake()
    {
        CompanyName = FBSettings.CompanyName;
        GameName = FBSettings.GameName;
        ShareLink = "https://facebook.com/" + FBSettings.FacebookPageID;
        ImageURL = FBSettings.FacebookImageURL;
        Discription = FBSettings.FacebookDiscription;
    }
    public void FBShareLinkTest()
    {
        int val = 1;
        switch (val)
        {
            case 0:
                {
                    OnFBPostResultEvent(FBRequestType.Share, FBRequestStatus.Failed, FBRequestStatusLog.FBShareError);
                }
                break;
            case 1:
                {
                    OnFBPostResultEvent(FBRequestType.Share, FBRequestStatus.Success, FBRequestStatusLog.FBShareSuccess);
                }
                break;           
        }
    }
    //Share Feed
    public void FBShareLink()
    {
        // Being offline is reported as a Share failure before any SDK call is made.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            OnFBPostResultEvent(FBRequestType.Share, FBRequestStatus.Failed, FBRequestStatusLog.NoInternetConnection);
            return;
        }
        if (FB.IsInitialized)
        {
            if (FB.IsLoggedIn)
            {
                // Only this branch shares. The login and init branches wait for their callbacks,
                // which come back here.
                StartCoroutine(FBShare());
            }
            else
            {
                Debug.Log("JalsaLixs:- FB.Login Calling");
                List<string> permissions = new List<string>();
                permissions.Add("public_profile");
                permissions.Add("email");
                permissions.Add("user_friends");
                // On success, OnHandleLoginResult calls FBShareLink again, which then reaches the
                // logged-in branch.
                FB.LogInWithReadPermissions(permissions, OnHandleLoginResult);
            }
        }
        else
        {
            Debug.Log("JalsaLixs:- FB.Init Calling");
            FB.Init(OnInitComplete, OnHideUnity);
        }
    }
    IEnumerator FBShare()
    {
        // The share happens 0.2 seconds later rather than in this frame. StartCoroutine needs this
        // component's GameObject to be active.
        yield return new WaitForSeconds(0.2f);
        Debug.Log("JalsaLixs:- FB.Share Calling");
        PostShareFeed();
    }
    void PostShareFeed()
    {
        // An empty ImageURL shares with no picture; otherwise this throws before the SDK call if
        // ShareLink or ImageURL is not an absolute URI.
        FB.FeedShare(string.Empty, new Uri(ShareLink), GameName, Discription, CompanyName, string.IsNullOrEmpty(ImageURL) ? null : new Uri(ImageURL), string.Empty, OnHandleShareLinkResult);
    }
    void OnInitComplete()
    {
        // The callback checks IsInitialized again, because the SDK can call it after a failed
        // init. Only a confirmed init re-enters FBShareLink.
        if (FB.IsInitialized)
        {
            OnFBPostResultEvent(FBRequestType.Init, FBRequestStatus.Success, FBRequestStatusLog.FBInitSuccess);
            FBShareLink();
        }
        else
        {
            OnFBPostResultEvent(FBRequestType.Init, FBRequestStatus.Failed, FBRequestStatusLog.FBInitFailed);
        }
    }
    /// <summary>
    /// The SDK calls this when its UI hides or shows the game. Here it is only logged.
    /// </summary>
    void OnHideUnity(bool isGameShown)
    {
        Debug.Log("JalsaLixs:- Is game showing? " + isGameShown);
    }
    void OnHandleLoginResult(IResult result)
    {
        if (result == null)
        {
            OnFBPostResultEvent(FBRequestType.Login, FBRequestStatus.Failed, FBRequestStatusLog.FBLoginNull);
            return;
        }
        // Checks run in order: null, error, cancelled, then a non-empty RawResult counts as
        // success. A result that has both an error and a cancel reports the error.
        if (!string.IsNullOrEmpty(result.Error))
        {
            OnFBPostResultEvent(FBRequestType.Login, FBRequestStatus.Failed, FBRequestStatusLog.FBLoginError);
            return;
        }
        if (result.Cancelled)
        {
            OnFBPostResultEvent(FBRequestType.Login, FBRequestStatus.Failed, FBRequestStatusLog.FBLoginCanceled);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            OnFBPostResultEvent(FBRequestType.Login, FBRequestStatus.Success, FBRequestStatusLog.FBLoginSuccess);
            FBShareLink();
        }
        else
        {
            // The result was neither cancelled nor errored, but it carried no raw data.
            OnFBPostResultEvent(FBRequestType.Login, FBRequestStatus.Failed, FBRequestStatusLog.FBLoginErrorUnKnown);
        }
    }
    /// <summary>
    /// Sorts results exactly as OnHandleLoginResult does, with Share-typed codes. Nothing is called
    /// after a success.
    /// </summary>
    void OnHandleShareLinkResult(IResult result)
    {
        if (result == null)
        {
            OnFBPostResultEvent(FBRequestType.Share, FBRequestStatus.Failed, FBRequestStatusLog.FBShareNull);
            return;
        }
        if (!string.IsNullOrEmpty(result.Error))
        {
            OnFBPostResultEvent(FBRequestType.Share, FBRequestStatus.Failed, FBRequestStatusLog.FBShareError);
            return;
        }
        if (result.Cancelled)
        {
            OnFBPostResultEvent(FBRequestType.Share, FBRequestStatus.Failed, FBRequestStatusLog.FBShareCanceled);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            OnFBPostResultEvent(FBRequestType.Share, FBRequestStatus.Success, FBRequestStatusLog.FBShareSuccess);
        }
        else
        {
            OnFBPostResultEvent(FBRequestType.Share, FBRequestStatus.Failed, FBRequestStatusLog.FBShareErrorUnKnown);
        }
    }
}
