/*
 * Tracks health and death, and banks all received damage until another script collects it.
 */
using UnityEngine;

public class HitScript : MonoBehaviour {
	private int damageTaken;
	public bool dead;
	public int health = 10;
	public int startHealth = 10;
	
	private bool invincible;
	
	void Start () {
	
		// A negative starting health makes the object invincible: damage is still banked, but
		// health never drops.
		if(health<0){
			invincible = true;
		}
		
	}
	
	
	public void TakeHit (int dmg) {
	
		damageTaken+=dmg;
		if(!invincible){
			health-=dmg;
		
			if(health <= 0){
				dead = true;
			}
		}
	}
	
	public int GetDamage () {
		// Returns the damage banked since the last call and clears it.
		int tempDam = damageTaken;
		damageTaken = 0;
		return tempDam;
	}
}
