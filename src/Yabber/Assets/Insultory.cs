/*
 * Slides this object toward showY when the mouse enters the bottom twelfth of the screen and
 * toward hideY once it is above the bottom quarter.
 */
using UnityEngine;

public class Insultory : MonoBehaviour {
	
	public float showY;
	public float hideY;
	private float targetY;
	private float actualY;
	
	void Start () {
		
		targetY = hideY;
		actualY = transform.localPosition.y;
		
	}
	
	void Update () {
		
		if(Input.mousePosition.y < Screen.height/12){
			targetY = showY;
		}else if(Input.mousePosition.y > Screen.height/4){
			targetY = hideY;
		}
		
		// Each frame covers 10% of the remaining gap; going from 0 toward 10 gives 1, then 1.9,
		// then 2.71.
		actualY -= (actualY-targetY)*0.1F;
		
		transform.localPosition = new Vector3(0,actualY,0);
		
		
	}
}
