/*
 * Respawns an enemy at this spawner whenever the tracked one is dead, by cloning it and resetting
 * its hit state and health.
 */
using UnityEngine;

public class EnemySpawnerScript : MonoBehaviour {
	
	public GameObject theEnemy;
	
	void Start () {
	
	}
	
	void FixedUpdate () {
		
	
		if(theEnemy.GetComponent<HitScript>().dead == true){
			
			// The clone becomes the tracked enemy, and the dead object stays where it fell.
			theEnemy = (GameObject)Instantiate(theEnemy);
			
			theEnemy.transform.position = transform.position;
			
			theEnemy.GetComponent<HitScript>().dead = false;
			theEnemy.GetComponent<HitScript>().health = theEnemy.GetComponent<HitScript>().startHealth;
			
			CharacterController cc = theEnemy.GetComponent<CharacterController>();
			// Resets the controller center that NPCScript lowers on death.
			cc.center = new Vector3(0,0,0);
		}
	}
}
