// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in service that is not rebuilt here: it
// initialises, logs in and shares by logging what it does and calling back with a result made
// from the request.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public class AccessToken
    {
        public AccessToken(string tokenString, string userId)
        {
            TokenString = tokenString;
            UserId = userId;
        }

        public string TokenString { get; private set; }

        public string UserId { get; private set; }
    }

    public interface IAppInviteResult : IResult
    {
    }

    internal interface IFacebook
    {
    }

    internal interface IFacebookCallbackHandler
    {
    }

    internal class Result : ILoginResult, IShareResult
    {
        public string Error { get; set; }

        public IDictionary<string, object> ResultDictionary { get; set; }

        public string RawResult { get; set; }

        public bool Cancelled { get; set; }

        public AccessToken AccessToken { get; set; }

        public string PostId { get; set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn { get; private set; }

        /// <summary>
        /// onHideUnity is never called here, and onInitComplete runs before Init returns.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            Debug.Log("Facebook: initialised");
            IsInitialized = true;
            onInitComplete();
        }

        /// <summary>
        /// Every login here succeeds at once, with no dialog and a fixed user id, whereas the SDK's
        /// login can be cancelled or fail.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            string asked = string.Join(",", permissions);
            Debug.Log("Facebook: logged in with " + asked);
            IsLoggedIn = true;
            AccessToken token = new AccessToken("token-" + asked.GetHashCode().ToString("x"), "player");
            callback(new Result { AccessToken = token, RawResult = "{\"access_token\":\"" + token.TokenString + "\",\"permissions\":\"" + asked + "\"}" });
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            Debug.Log("Facebook: shared " + link + " as \"" + linkName + "\"");
            string postId = "post-" + link.AbsolutePath.Trim('/');
            callback(new Result { PostId = postId, RawResult = "{\"id\":\"" + postId + "\",\"link\":\"" + link + "\"}" });
        }
    }
}
