/*
 * Inspector-editable entry pairing a clip reference and category with its AudioClip, defaulting to
 * None, effects and no clip.
 */
using UnityEngine;

[System.Serializable]
public class AudioClipInfo
{    
	public AudioClipRef AudioClipRef;
	public AudioClipType AudioClipType;
    public AudioClip AudioClip;
////////////////////
public AudioClipInfo()
{
	AudioClipRef=AudioClipRef.None;
	AudioClipType=AudioClipType.Effetcs;
	AudioClip=null;
}
}
