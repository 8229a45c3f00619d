using UnityEngine;

public class DoorScript : MonoBehaviour {
	
	public GameObject buttonObject;
	public bool permanent;
	public bool open;
	public Vector3 openAngle;
	
	private Vector3 startAngle;
	private Quaternion lastRot;
	
	private ButtonScript buttonScript; 
	
	private bool startType;
	void Start () {
		buttonScript = buttonObject.GetComponent<ButtonScript>();
		
		startAngle = transform.eulerAngles;
		lastRot = transform.rotation;
		startType = open;
	}
	
	void FixedUpdate () {
		
		if(buttonScript.pressed){
			open = !startType;
		}else{
			if(!permanent){
				open = startType;	
			}
		}
		
		if(open){
			transform.eulerAngles = openAngle;
			transform.rotation = Quaternion.Slerp(lastRot,transform.rotation,0.3F);
		}else{
			transform.eulerAngles = startAngle;
			transform.rotation = Quaternion.Slerp(lastRot,transform.rotation,0.3F);
		}
		
		lastRot = transform.rotation;
	}
}
