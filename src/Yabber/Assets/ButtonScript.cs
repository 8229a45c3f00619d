/*
 * Drives a pressable button: while Press keeps being called, the "Cube" child sits 0.2 units
 * lower. Five fixed steps after the last call it rises again and plays the release sound.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {
	
	public AudioClip sndPress;
	public AudioClip unPress;
	
	public bool pressed;
	private int unPressTime;
	
	private GameObject buttonBit;
	private Vector3 buttonBitUpPos;
	
	void Start () {
		buttonBit = transform.Find("Cube").gameObject;
		buttonBitUpPos = buttonBit.transform.position;
	}
	
	void FixedUpdate () {
		if(pressed){
			buttonBit.transform.position = buttonBitUpPos-Vector3.up*0.2F;
			
			unPressTime-=1;
			if(unPressTime <= 0){
				pressed = false;
				audio.PlayOneShot(unPress);
			}
		}else{
			buttonBit.transform.position = buttonBitUpPos;
		}
		
		
	}
	public void Press () {
		if(!pressed){
			audio.PlayOneShot(sndPress);
		}
		// Every call resets the countdown, so something standing on the button keeps it down, but
		// the press sound plays only on the first call.
		unPressTime=5;
		pressed=true;
	}
}
