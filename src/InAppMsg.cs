/*
 * Shows an in-app message on two Text fields and plays its Show animation. Optional results are
 * only logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppMsg : MonoBehaviour
{
    [Header("Text Msg")]
    public Text Heading;
    public Text HeadingOverlay;

    public Animator currentAnimator;

    public void ShowMandatory(string message)
    {
        Heading.text = message;
        HeadingOverlay.text = message;

        // The object is activated before the trigger is set, so the Animator is enabled when it
        // gets Show.
        this.gameObject.SetActive(true);
        currentAnimator.SetTrigger("Show");
    }

    public void ShowOptional(InAppRequestType requestType, InAppResult result)
    {
        Debug.Log("InAppRequestType   " + requestType.ToString() + "     InAppResult   " + result.ToString());
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
