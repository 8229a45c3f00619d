/*
 * Rotates a door between its starting and open angles according to a linked button. A permanent
 * door stays switched after the button is released.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour {
	
	public GameObject buttonObject;
	public bool permanent;
	public bool open;
	public Vector3 openAngle;
	
	private Vector3 startAngle;
	private Quaternion lastRot;
	
	private ButtonScript buttonScript; 
	
	private bool startOpen;
	void Start () {
		buttonScript = buttonObject.GetComponent<ButtonScript>();
		
		startAngle = transform.eulerAngles;
		lastRot = transform.rotation;
		startOpen = open;
	}
	
	void FixedUpdate () {
		
		if(buttonScript.pressed){
			// Pressing inverts the starting state, so a door that begins open closes instead.
			open = !startOpen;
		}else{
			if(!permanent){
				open = startOpen;	
			}
		}
		
		if(open){
			// The target angle is set first, then blended 30% from last step's rotation, which
			// eases the door over several steps.
			transform.eulerAngles = openAngle;
			transform.rotation = Quaternion.Slerp(lastRot,transform.rotation,0.3F);
		}else{
			transform.eulerAngles = startAngle;
			transform.rotation = Quaternion.Slerp(lastRot,transform.rotation,0.3F);
		}
		
		lastRot = transform.rotation;
	}
}
