/*
 * Moves the "CursorThing" child to the point the mouse ray hits, raising it 4 units while the
 * mouse is in the bottom quarter of the screen.
 */
using UnityEngine;

public class HoverScript : MonoBehaviour {
	
	GameObject hoverThing;
	
	
	void Start () {
	
		hoverThing = transform.Find("CursorThing").gameObject;
		
	}
	
	
	void Update () {
		
		Ray ray = camera.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit)) {
			hoverThing.transform.position = hit.point;
			if(Input.mousePosition.y < Screen.height/4){
				hoverThing.transform.position = hit.point+Vector3.up*4;
			}
		}
	}
}
