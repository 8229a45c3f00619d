using UnityEngine;

public class Insultory : MonoBehaviour {
	
	public float showY;
	public float hideY;
	private float targetPos;
	private float actualY;
	
	void Start () {
		
		targetPos = hideY;
		actualY = transform.localPosition.y;
		
	}
	
	void Update () {
		
		Vector3 tempPos = Input.mousePosition;
		
		if(tempPos.y < Screen.height/12){
			targetPos = showY;
		}else if(Input.mousePosition.y > Screen.height/4){
			targetPos = hideY;
		}
		
		actualY -= (actualY-targetPos)*0.1F;
		
		transform.localPosition = new Vector3(0,actualY,0);
		
		
	}
}
