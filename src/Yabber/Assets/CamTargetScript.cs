/*
 * At start it registers with the camera script, then turns its child "Camera" pose into an offset
 * and a direction, and removes that camera and the "DummyChara" placeholder.
 */
using UnityEngine;

public class CamTargetScript : MonoBehaviour {
	
	public Vector3 camOffset;
	public Vector3 camDirection;
	
	void Start () {
		
		GameObject camGO = GameObject.Find("Main Camera");
		
		CamScript camScript = camGO.GetComponent<CamScript>();
		
		camScript.camTargets.Add(this);
		
		
		Transform tempCam = transform.Find("Camera");
		
		tempCam.camera.enabled=false;
		
		camDirection = tempCam.transform.forward;
		// CamScript subtracts this offset from the player's position, which puts the camera at the
		// same relative spot.
		camOffset = transform.position-tempCam.transform.position;
		
		Destroy(tempCam.gameObject);
		
		Transform dummyChara = transform.Find("DummyChara");
		Destroy(dummyChara.gameObject);
		
	}
}
