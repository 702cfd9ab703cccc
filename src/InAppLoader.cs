/*
 * Hides or shows its GameObject, such as a loading overlay.
 */
using UnityEngine;

public class InAppLoader : MonoBehaviour
{

	
	public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }
}
