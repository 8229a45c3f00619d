/*
 * Marks this object at start so it survives later scene loads.
 */
using UnityEngine;

public class DontKillMe : MonoBehaviour {
	
	void Start () {
		
		DontDestroyOnLoad(this);
	}
	
	
}
