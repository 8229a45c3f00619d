/*
 * Moves the player from input and drives level flow. It persists across scene loads, loads the
 * first level at start, reloads the current level on Reset, and loads a new one when it enters a
 * teleport trigger. Each fixed step it updates its grounded state, applies steering, gravity and
 * jumping, moves the controller, eases the model's turn, and presses any button beneath it. While
 * dead, only the die animation and sound run until Reset revives it.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	
	public AudioClip sndJump;
	
	public AudioClip sndDie;
	public AudioClip sndLand;
	
	private CharacterController cc;
	
	private Vector3 moveVector;
	private bool grounded;
	
	private GameObject CharaModel;
	
	HitScript hitScript;
	
	string currentLevel;
	
	Vector3 currentStartPos;
	
	public bool frozen;
	
	private CamScript camScript;
	
	int airTime;
	
	bool beenAlive = true;
	
	void Start () {
		
		
		
		camScript = GameObject.Find("Main Camera").GetComponent<CamScript>();
		
		
		// Because the player outlives level loads, its position has to be set by hand after each
		// load.
		DontDestroyOnLoad(gameObject);
		
		cc = GetComponent<CharacterController>();
		
		CharaModel = transform.Find("CharaModel").gameObject;
		
		
		hitScript = GetComponent<HitScript>();
		
		// Reset returns the player here until a teleport sets a new start.
		currentStartPos = transform.position;
		currentLevel = "Level1";
		Application.LoadLevel(currentLevel);
		
		
	}
	
	void FixedUpdate () {
		
		if(Input.GetButtonDown("Reset")){
			hitScript.dead = false;
			hitScript.health = hitScript.startHealth;
			transform.position = currentStartPos;
			// Clears the unloaded level's camera targets, so that only the new level's targets
			// register.
			camScript.PurgeCamTargets();
			Application.LoadLevel(currentLevel);
		}
		
		
		
		if(cc.isGrounded == true){
		
			if(airTime > 10){
				audio.PlayOneShot(sndLand);
			}
			
			airTime = 0;
			grounded = true;
		}else{
			airTime += 1;
			grounded = false;
		}
		
		if(hitScript.dead == false){
			
		
			if(frozen == false){
				// frozen blocks steering and jumping, but momentum and gravity still apply.
				moveVector.x+=Input.GetAxis("Horizontal")*0.1F;
			}
		
			moveVector.x*=0.6F;
		
			if(grounded == false){
			
			
				moveVector.y-=0.01F;
			
				
			
			
				if(moveVector.y>0){
					CharaModel.animation.CrossFade("rise");
				}else if(moveVector.y < -0.01F){
					CharaModel.animation.CrossFade("fall");
				}
			
			
			}else{
				moveVector.y = 0;
				if(Input.GetButton("Jump") && frozen == false){
					
					
					audio.PlayOneShot(sndJump);
					// A jump speed of 0.2 against 0.01 gravity per step gives about 20 rising
					// steps.
					moveVector.y = 0.2F;
					
				}
			}
		
		
			cc.Move(moveVector);
			Quaternion targetRot;
		
			targetRot = CharaModel.transform.rotation;
			
			if(moveVector.x > 0.02F || moveVector.x < -0.02F){
				
				CharaModel.transform.LookAt(CharaModel.transform.position+new Vector3(moveVector.x,0,-0.01F));
				
				if(grounded == true){
					
						CharaModel.animation.CrossFade("run");
				}
			}else{
				
				if(grounded == true){
					
						CharaModel.animation.CrossFade("idle");
					
					
				}
			}
		
			CharaModel.transform.rotation = Quaternion.Slerp (targetRot,CharaModel.transform.rotation,0.1F);
			
			
			
			transform.position = new Vector3(transform.position.x,transform.position.y,0);
			

			beenAlive = true;
		}else{
			
			if(beenAlive == true){
				beenAlive = false;
				audio.PlayOneShot(sndDie);
			}
			
			CharaModel.animation.Play("die");
		}
		
		
		
		Ray buttonRay = new Ray(transform.position,-Vector3.up);
		RaycastHit buttonHit = new RaycastHit();
		int colMask = 1 << 10;
		if (Physics.Raycast (buttonRay,out buttonHit, 1F, colMask)) {
			buttonHit.transform.parent.GetComponent<ButtonScript>().Press();
		}
		
		
		
	}
	
	
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.layer == 9){
			// Damage equal to current health brings it to zero and kills the player unless
			// HitScript marked it invincible.
			hitScript.TakeHit(hitScript.health);
		}
		// Layer 11 marks a teleport, whose TeleportScript supplies the next level and start
		// position.
		if(other.gameObject.layer == 11){
			
			currentStartPos = other.transform.GetComponent<TeleportScript>().targetPos;
			currentLevel = other.transform.GetComponent<TeleportScript>().targetLevel;
			
			camScript.PurgeCamTargets();
			
			Application.LoadLevel(currentLevel);
			
			transform.position = currentStartPos;
		}
	}
				
}
