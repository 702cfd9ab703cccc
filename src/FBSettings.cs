/*
 * Asset of Facebook sharing settings: app and page IDs, an image URL and description text, plus a
 * shared company and game name.
 */
using UnityEngine;


public class FBSettings : ScriptableObject
{
    [Header("Common")]
    public string CompanyName = string.Empty;
    public string GameName = string.Empty;

    [Header("FaceBook")]
    public string FacebookAppID = string.Empty;
    public string FacebookPageID = string.Empty;
    public string FacebookImageURL = string.Empty;
    public string FacebookDiscription = string.Empty;
}
