/*
 * Shows and hides the tutorial's slack and wiper buttons by toggling their game objects; the slack
 * methods act on the SlickButton field.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialHudController : MonoBehaviour
{
    public Button SlickButton;
    public Button WiperButton;
   
   public void EnableSlackButton()
    {
        SlickButton.gameObject.SetActive(true);
    }
    public void DisableSlackButton()
    {
        SlickButton.gameObject.SetActive(false);
    }

    public void EnableWiperButton()
    {
        WiperButton.gameObject.SetActive(true);
    }
    public void DisableWiperButton()
    {
        WiperButton.gameObject.SetActive(false);
    }

}
