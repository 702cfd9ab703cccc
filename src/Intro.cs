/*
 * Show activates the object and then fires the Animator's Activate trigger; Hide only deactivates
 * it.
 */
using UnityEngine;

public class Intro : MonoBehaviour
{

    public Animator CurrentAnimator;
   
    public void Show()
    {
        gameObject.SetActive(true);
        CurrentAnimator.SetTrigger("Activate");
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
