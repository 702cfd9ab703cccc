/*
 * Android splash sequence: after two seconds it starts the background music if the audio player
 * exists. A second later it hides the logo and starts the hand and icon animations, then five
 * seconds after that loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashSceneControllerAndroid : MonoBehaviour
{
    public Animator Logo;

    [Header("Icon")]
    public Animator Hand1;
    public Animator Hand2;
    public Animator Icon;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(2f);

        if (AudioPlayerController.Instance != null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BGMusic, 0.0f);
        }


        yield return new WaitForSeconds(1f);

        // The logo hide and the three activate triggers fire on the same frame; the trigger names
        // must exist as parameters in each Animator.
        Logo.SetTrigger("Hide");

        Hand1.SetTrigger("Activate");
        Hand2.SetTrigger("Activate");
        Icon.SetTrigger("Activate");
        
        // The five-second wait gives the hand and icon animations time to play before the scene
        // changes.
        yield return new WaitForSeconds(5f);

        SceneManager.LoadScene(1);

        yield break;
    }
}
