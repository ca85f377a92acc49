/*
 * Switches global audio between full volume and silence through AudioListener.volume and swaps the
 * speaker sprite to match. Sound starts on, so the first toggle mutes.
 */
using UnityEngine;

public class P_Speakers : MonoBehaviour
{
    [Tooltip("This is the speaker icon that will be on the game all the way through so that players can disable music whenever they want")]
    public UISprite speakerIcon;
    private bool speakerToggle = true;
    
    void Start(){
    }

	public void ToggleSpeaker () {
		speakerToggle = !speakerToggle;
		
		if(speakerToggle){
			AudioListener.volume = 1;
			speakerIcon.spriteName = "SoundOnclick";
		}
		else
		{
			AudioListener.volume = 0;
			speakerIcon.spriteName = "SoundOffclick";
		}
	}
}
