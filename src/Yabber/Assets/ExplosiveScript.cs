/*
 * Explodes when its optional linked button is pressed or when its HitScript reports it dead: it
 * spawns the explosion prefab at its position and destroys itself.
 */
using UnityEngine;

public class ExplosiveScript : MonoBehaviour {
	
	public GameObject buttonObject;
	private ButtonScript buttonScript;
	
	public GameObject explosionPrefab;
	
	void Start () {
		
		if(buttonObject != null){
			buttonScript = buttonObject.GetComponent<ButtonScript>();
		}
		
	}
	
	void FixedUpdate () {
		
		// Without a linked button, only death sets it off.
		if(buttonObject != null && buttonScript.pressed){
			
			GameObject boom = (GameObject)Instantiate(explosionPrefab);
			
			boom.transform.position = transform.position;
			
			Destroy(gameObject);
		}
		HitScript hitScript = GetComponent<HitScript>();
		
		if(hitScript.dead){
			
			GameObject boom = (GameObject)Instantiate(explosionPrefab);
			
			boom.transform.position = transform.position;
			
			Destroy(gameObject);
		}
	}
}
