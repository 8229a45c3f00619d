/*
 * Flips mute once per press of "Mute"; holding the button does not toggle again, because allowMute
 * is restored only after release.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour {
	
	bool allowMute;
	bool muted;
	void Start () {
	
	}
	
	void FixedUpdate () {

		if(Input.GetButton("Mute")){
			
			if(allowMute){
				
				allowMute = false;
				muted = !muted;
				
			}
		}else{
			allowMute = true;
		}
		
		if(muted){
			audio.volume = 0;
		}else{
			audio.volume = 0.08F;
		}
	}
}
