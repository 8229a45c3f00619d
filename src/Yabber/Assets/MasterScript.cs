/*
 * Holds the live sentence bubbles, which bubbles add and remove themselves and which NPCs scan
 * each step.
 */
using UnityEngine;
using System.Collections;

public class MasterScript : MonoBehaviour {
	
	public ArrayList sentenceBubbles = new ArrayList();
	
	void Start () {
	
	}
}
