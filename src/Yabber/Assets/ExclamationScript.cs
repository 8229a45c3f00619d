/*
 * Floats this marker upward at a slowing speed, keeps it facing the camera, and removes it once
 * the speed drops below 1.
 */
using UnityEngine;

public class ExclamationScript : MonoBehaviour {
	
	GameObject mainCam;
	
	private float riseSpeed = 10;
	
	void Start () {
		
		mainCam = GameObject.Find("Main Camera");
	}
	
	void Update () {
	
		// Speed loses 10% per frame, so starting from 10 it falls below 1 after 22 frames.
		riseSpeed *= 0.9F;
		
		transform.position += Vector3.up*Time.deltaTime*riseSpeed*0.5F;
		
		transform.LookAt(mainCam.transform.position);
		transform.Rotate(90,180,180);
		
		if(riseSpeed < 1){
			Destroy(gameObject);
		}
	}
}
