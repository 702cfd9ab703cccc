/*
 * Hands a UI action on to FacebookController's share flow.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacebookDemo : MonoBehaviour
{

    public FacebookController FacebookController;


    public void PostToFBAction()
    {
        FacebookController.FBShareLink();
    }
}
