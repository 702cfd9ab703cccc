/*
 * Wraps one pooled AudioSource on its own GameObject, named from a shared counter and reset to a
 * stopped, inactive state between uses.
 */
using UnityEngine;


[System.Serializable]
public class ExtAudioSource
{    
	 /// <summary>
	 /// Only increases, so each new source gets a distinct name: AudioSource_1, AudioSource_2 and
	 /// so on.
	 /// </summary>
	 private static int index=0;
	 /////////////////////////////
	 public AudioSource audioSource;
    public AudioClipInfo AudioClipInfo;
	
	 public ExtAudioSource()
    {
         index++;
         audioSource=new GameObject().AddComponent(typeof(AudioSource)) as AudioSource;
         audioSource.name="AudioSource_" + index ;
		 RefreshExtAudioSource();
    }
	public void SetParent(Transform parent)
	{
		audioSource.gameObject.transform.parent=parent;
	}
   public void RefreshExtAudioSource()
   {     
		audioSource.Stop();
		audioSource.clip=null;
		audioSource.loop=false;
        // Cleared so a reused source drops an old mute; PlayAudioClip sets it again.
        audioSource.mute=false; 
		///////////
		audioSource.gameObject.SetActive(false);
   }
}
