/*
 * On its fourth fixed step, deals one 50-point hit to every "damagable" object within 3 units and
 * hides itself, then removes itself when life reaches zero.
 */
using UnityEngine;

public class ExplosionScript : MonoBehaviour {
	
	bool doneDamage;
	int life = 140;
	
	void Start () {
		
	}
	
	void FixedUpdate () {
		
		life-=1;
		
		// Life goes 139, 138, 137, 136, so this first holds on the fourth step, and doneDamage
		// keeps it to a single hit.
		if(life < 137 && !doneDamage){
			
			doneDamage = true;
			
			GameObject[] damObjs = GameObject.FindGameObjectsWithTag("damagable");
			
			for(int i = 0; i < damObjs.Length; i++){
				if(Vector3.Distance(damObjs[i].transform.position,transform.position)<3){
					damObjs[i].GetComponent<HitScript>().TakeHit(50);
				}
			}
		}
		
		if(life < 137){
			renderer.enabled = false;
		}
		
		if(life <= 0){
			Destroy(gameObject);
		}
	}
}
