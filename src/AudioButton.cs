/*
 * Toggle button for the music or effects setting that swaps its icon to match the mute flag on
 * AudioPlayerController. Refresh runs on enable and after each click, and does nothing while no
 * AudioPlayerController exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioButton : MonoBehaviour
{
	public AudioClipType AudioButtonType;   
    public Image CurrentIcon;
    public Sprite ActiveRef;
    public Sprite DeActiveRef;
    ////////////////////////
    private void OnEnable()
    {
        Refresh();
    }
    public void Refresh()
    {
        if(AudioPlayerController.Instance==null) return;

        // Shows DeActiveRef while the matching flag is True and ActiveRef otherwise; a type other
        // than Effetcs or Music leaves the icon unchanged.
        if(AudioButtonType==AudioClipType.Effetcs )
        {
            if(AudioPlayerController.Instance.IsEffectMute==BoolValue.True )
            {
                CurrentIcon.sprite =DeActiveRef;
            }
            else
            {
                CurrentIcon.sprite =ActiveRef;
            }
                       

        }
        if(AudioButtonType==AudioClipType.Music)
        {
            if(AudioPlayerController.Instance.IsMusicMute==BoolValue.True)
            {
                CurrentIcon.sprite =DeActiveRef;
            }
            else
            {
                CurrentIcon.sprite =ActiveRef;
            }
        }
    }

    ///////////// 
	public void DualSpriteButtonOnclick()
	{
        if(AudioPlayerController.Instance==null) return;
        // The click sound starts before the toggle, so muting also mutes this click, since
        // MuteAudio mutes every playing source.
        AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.ButtonClick);
		if ( AudioButtonType==AudioClipType.Effetcs)
		{
			// The choice reads this button's own flag, while MuteAudio and UnMuteAudio set the
			// music and effects flags together.
			if(  AudioPlayerController.Instance.IsEffectMute==BoolValue.True )
			{
				AudioPlayerController.Instance.UnMuteAudio ();                               
			}
			else
			{
				AudioPlayerController.Instance.MuteAudio ();
			}
		}
		if (AudioButtonType==AudioClipType.Music)
		{
			if(  AudioPlayerController.Instance.IsMusicMute==BoolValue.True)
			{
				AudioPlayerController.Instance.UnMuteAudio ();
			}
			else
			{
				AudioPlayerController.Instance.MuteAudio ();
			}
		}
        Refresh();
	}   
}
