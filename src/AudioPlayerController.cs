/*
 * Persistent audio manager that plays clips from AudioClipInfoList through a pool of reusable
 * ExtAudioSource objects and keeps music and effects mute flags saved in PlayerPrefs. Each
 * LoadClip first returns finished sources to the free list, then takes a free source, creating one
 * when none is left, loads the clip and moves it to the playing list. PlayAudioClip applies
 * looping and the current mute flag by category before starting playback. Mute calls update and
 * save the flags and mute matching playing sources; stop calls reset sources so RefreshPool can
 * reclaim them.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class AudioPlayerController : MonoBehaviour
{
	///////////////////////////
	private const string IsMusicMuteValue ="IsMusicMute";
	private const string IsEffectMuteValue ="IsEffectMute";
	public static AudioPlayerController Instance = null;
    [HideInInspector]
	public List<AudioClipInfo> AudioClipInfoList  = new List<AudioClipInfo> ();
    [HideInInspector]
	public List<ExtAudioSource> PlayingAudioSourceList = new List<ExtAudioSource> ();
	/// <summary>
	/// Stopped, inactive sources waiting for reuse; LoadClip moves them to PlayingAudioSourceList
	/// and RefreshPool moves them back.
	/// </summary>
	private List<ExtAudioSource> FreeAudioSourceList = new List<ExtAudioSource> ();
    ////////////////
    public BoolValue IsMusicMute;
	public  BoolValue IsEffectMute;
    ///////////////        
	void Awake ()
	{
		if (Instance == null)
			Instance = this;
		else if (Instance != this)
			Destroy (gameObject);        
		DontDestroyOnLoad (gameObject);     
        ////////////////////////
		IsMusicMute=(BoolValue) PlayerPrefs.GetInt (IsMusicMuteValue,(int)BoolValue.False);
		IsEffectMute=(BoolValue)PlayerPrefs.GetInt (IsEffectMuteValue,(int)BoolValue.False);
	}
    private void RefreshPool()
    {
        for (int i = 0; i < PlayingAudioSourceList.Count; i++)
        {
			ExtAudioSource extAudioSource=PlayingAudioSourceList[i];
            // Any source that is not playing counts as finished, including one stopped through
            // StopAudioClip.
            if (!extAudioSource.audioSource.isPlaying) 
            {
                extAudioSource.RefreshExtAudioSource ();
				FreeAudioSourceList.Add (extAudioSource);
				PlayingAudioSourceList.Remove (extAudioSource);
				// Steps back after the removal so the element that shifted into slot i is checked;
				// example: with [A, B] and A finished, i becomes -1, then 0, and B is checked.
				i--;
            }   
        }
        // Sorting compares names as strings, so AudioSource_10 comes before AudioSource_2.
        FreeAudioSourceList=FreeAudioSourceList.OrderBy(item=>item.audioSource.name).ToList();
    }
    private ExtAudioSource GetFreeAudioSource()
	{
		// A newly created source is added to the free list and not removed here; LoadClip removes
		// whichever source it takes.
		if (FreeAudioSourceList.Count == 0) {
			ExtAudioSource extAudioSource = new ExtAudioSource ();
			extAudioSource.SetParent (transform);
			extAudioSource.RefreshExtAudioSource ();
			FreeAudioSourceList.Add (extAudioSource);
			return extAudioSource;
		} else {
			return FreeAudioSourceList [0];
		}
	}
    private AudioClipInfo GetAudioClipInfo(AudioClipRef audioClipRef)
    {
        AudioClipInfo audioClipInfo=null;
		// Returns the first entry with the reference, or null when none matches or its clip is
		// unassigned.
		AudioClipInfo itemInfo = AudioClipInfoList.Find(item=>item.AudioClipRef==audioClipRef);
		if(itemInfo==null)
		{
			Debug.Log("AudioController:-  "+audioClipRef.ToString() +"   Not In  Audio List File");
			return audioClipInfo;
		}
        if(itemInfo.AudioClip==null)
        {
            Debug.Log("AudioController:- No Clip Assigned To The Prefab");
            return audioClipInfo;
        }
        else
        {
           return itemInfo;  
        }
    }
   public ExtAudioSource LoadClip(AudioClipRef audioClipRef)
    {
       // Reclaiming finished sources first lets this clip reuse one instead of creating a new
       // GameObject.
       RefreshPool(); 
	   AudioClipInfo audioClipInfo= GetAudioClipInfo(audioClipRef);
	   if(audioClipInfo!=null)
	   {
		   ExtAudioSource ExtAudioSource=GetFreeAudioSource();
		   ExtAudioSource.AudioClipInfo=audioClipInfo;
		   AudioSource audioSource = ExtAudioSource.audioSource;
           // Reactivated because RefreshExtAudioSource left its GameObject inactive.
           audioSource.gameObject.SetActive(true);	       
		   audioSource.clip = audioClipInfo.AudioClip;
            PlayingAudioSourceList.Add(ExtAudioSource);
            FreeAudioSourceList.Remove(ExtAudioSource);       
		   return ExtAudioSource;
	   }	  
       return null;            
    }
    public void PlayAudioClip(AudioClipRef audioClipRef,float delay=0)
    {               
        ExtAudioSource extAudioSource =  LoadClip(audioClipRef);
        if(extAudioSource!=null)
        {
            // Music loops and follows IsMusicMute; every other category plays once and follows
            // IsEffectMute.
            if(extAudioSource.AudioClipInfo.AudioClipType==AudioClipType.Music)
            {
                
				extAudioSource.audioSource.loop=true;
                extAudioSource.audioSource.mute=IsMusicMute==BoolValue.True;
            }
            else
            {               
				extAudioSource.audioSource.loop=false;
                extAudioSource.audioSource.mute=IsEffectMute==BoolValue.True;
            }
            // The delay is in seconds; the default 0 starts playback at once.
            extAudioSource.audioSource.PlayDelayed(delay);
        }       
    }
    ////////////
	public void StopAudioClip(AudioClipRef audioClipRef)
	{
		AudioClipInfo itemInfo= GetAudioClipInfo(audioClipRef);
		if(itemInfo!=null)
		{
				// Stops only the first source still playing this ref. It stays in the playing list
				// until the next RefreshPool.
				ExtAudioSource  SearchedExtAudioSource= PlayingAudioSourceList.Find(item=>item.AudioClipInfo.AudioClipRef==audioClipRef && item.audioSource.isPlaying);
				if(SearchedExtAudioSource==null)
				{
					Debug.Log("AudioController:-  "+audioClipRef.ToString() +"    Not In Playing List");
					return;
				}
				Debug.Log("AudioController:-  "+audioClipRef.ToString() +"  Stoped");
				SearchedExtAudioSource.RefreshExtAudioSource();
		}
	}
    ///////////////////
    public void MuteAudioClipType(AudioClipType AudioClipType)
    {
		// Saves the flag so Awake restores it next launch; a category other than Effetcs or Music
		// changes no flag but still mutes its playing sources.
		switch(AudioClipType)
		{
			case AudioClipType.Effetcs:           
				IsEffectMute=BoolValue.True;
				PlayerPrefs.SetInt(IsEffectMuteValue,(int) IsEffectMute);
				break;
			case AudioClipType.Music:
				IsMusicMute=BoolValue.True;
				PlayerPrefs.SetInt(IsMusicMuteValue,(int) IsMusicMute);
				break;
		}
        // Sources started later get the flag from PlayAudioClip instead.
        for (int i = 0; i < PlayingAudioSourceList.Count; i++)
        {
            if(PlayingAudioSourceList[i].AudioClipInfo.AudioClipType==AudioClipType)
            {               
			    PlayingAudioSourceList[i].audioSource.mute=true;            
            }
        } 
    }

    public void UnMuteAudioClipType(AudioClipType AudioClipType)
    {  	
		switch(AudioClipType)
		{
			case AudioClipType.Effetcs:           
				IsEffectMute=BoolValue.False;
				PlayerPrefs.SetInt(IsEffectMuteValue,(int) IsEffectMute);
				break;
			case AudioClipType.Music:
				IsMusicMute=BoolValue.False;
				PlayerPrefs.SetInt(IsMusicMuteValue,(int)IsMusicMute);
				break;
		}
        for (int i = 0; i < PlayingAudioSourceList.Count; i++)
        {
            if(PlayingAudioSourceList[i].AudioClipInfo.AudioClipType==AudioClipType)
            {               
			     PlayingAudioSourceList[i].audioSource.mute=false;            
    
            }
        }   
    }

    public void StopAudioClipType(AudioClipType AudioClipType)
    {     
        
        for (int i = 0; i < PlayingAudioSourceList.Count; i++)
        {
            if(PlayingAudioSourceList[i].AudioClipInfo.AudioClipType==AudioClipType)
            {               
			      // Reset sources stop playing, so the RefreshPool call below moves them to the
			      // free list.
			      PlayingAudioSourceList[i].RefreshExtAudioSource();           
    
            }
        }
        RefreshPool();   
    }
	////////////////////
	public void MuteAudio()
	{
		// Sets and saves both flags and mutes every playing source regardless of category.
		IsMusicMute=BoolValue.True;
		IsEffectMute=BoolValue.True;
		PlayerPrefs.SetInt(IsMusicMuteValue,(int)IsMusicMute);
		PlayerPrefs.SetInt(IsEffectMuteValue,(int) IsEffectMute);
		for (int i = 0; i < PlayingAudioSourceList.Count; i++)
		{						        
			PlayingAudioSourceList[i].audioSource.mute=true;              
		}
	}
	public void UnMuteAudio()
	{		
		IsMusicMute=BoolValue.False;
		IsEffectMute=BoolValue.False;
		PlayerPrefs.SetInt(IsMusicMuteValue,(int)IsMusicMute);
		PlayerPrefs.SetInt(IsEffectMuteValue,(int) IsEffectMute);
		for (int i = 0; i < PlayingAudioSourceList.Count; i++)
		{		        
            PlayingAudioSourceList[i].audioSource.mute=false;            
		}
	}
	public void StopAudio()
	{
        
        for (int i = 0; i < PlayingAudioSourceList.Count; i++)
        {
             PlayingAudioSourceList[i].RefreshExtAudioSource();               
        }
        RefreshPool();
	}

}
