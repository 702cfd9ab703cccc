/*
 * Waits one second after the scene starts, then loads the scene at build index 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeSceenController : MonoBehaviour {

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(2);   
    }
}
