/*
 * Defines HTTP verbs for requests and Open Graph action types.
 */
namespace Facebook.Unity
{
    using UnityEngine;

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE,
    }

    public enum OGActionType
    {
        SEND,
        ASKFOR,
        TURN
    }
}
