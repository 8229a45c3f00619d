using UnityEngine;
using System.Collections;

public class CamScript : MonoBehaviour {


	public GameObject playerObject;
	
	public ArrayList camTargets;
	
	private Vector3 meanLookAtDir;
	
	private Vector3 meanOffset;
	
	void Start () {
		playerObject = GameObject.Find("Player");
		
		
		
	}
	public void PurgeCamTargets () {
		camTargets = new ArrayList();
	}
	
}
