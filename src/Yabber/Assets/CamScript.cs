/*
 * Places the camera each frame by blending the offsets and view directions of all registered
 * camera targets, weighting each target by its nearness to the player.
 */
using UnityEngine;
using System.Collections;

public class CamScript : MonoBehaviour {


	public GameObject playerObject;
	
	public ArrayList camTargets = new ArrayList();
	
	private Vector3 meanLookAtDir;
	
	private Vector3 meanOffset;
	
	void Start () {
		playerObject = GameObject.Find("Player");
		
		
		
	}
	void Update () {
		
		float totalWeight = 0;
		meanOffset = new Vector3(0,0,0);
		meanLookAtDir = new Vector3(0,0,0);
		
		for(int i = 0; i < camTargets.Count; i++){
			CamTargetScript camTarget = (CamTargetScript)camTargets[i];
			// Weight falls with distance: a target 1 unit away weighs 1/(1+1)=0.5, and one 9 units
			// away weighs 0.1, so nearer targets dominate the average.
			float weight = 1/(1+Vector3.Distance(camTarget.transform.position,playerObject.transform.position));
			meanOffset += camTarget.camOffset*weight;
			meanLookAtDir += camTarget.camDirection*weight;
			totalWeight += weight;
		}
		
		// With no targets, totalWeight stays zero, the division is skipped, and the camera keeps
		// its last pose.
		if(totalWeight > 0){
			meanOffset = meanOffset/totalWeight;
			meanLookAtDir = meanLookAtDir/totalWeight;
			transform.position = playerObject.transform.position-meanOffset;
			transform.LookAt(transform.position+meanLookAtDir);
		}
	}
	public void PurgeCamTargets () {
		camTargets = new ArrayList();
	}
	
}
