/*
 * Waits a second, starts the background music if the audio player exists, waits another second,
 * then loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashSceneController : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);

        // The null check lets the splash run in a scene that has no audio player.
        if (AudioPlayerController.Instance != null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BGMusic, 0.0f);
        }


        yield return new WaitForSeconds(1f);

        SceneManager.LoadScene(1);

        yield break;
    }
}
