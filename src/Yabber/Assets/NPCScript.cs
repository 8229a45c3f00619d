/*
 * Runs a non-player character. Each fixed step it scans the shared sentence bubbles for sentences
 * that name it as subject and have reached it, updates its feeling toward each sentence target,
 * and picks a target through ReThink. It then walks toward that target, jumping over blockers, and
 * punches when close if the feeling is negative. Damage banked in HitScript reduces its own health
 * only while it is not punching. When dead it plays the die animation and lowers its controller.
 */
using UnityEngine;
using System.Collections;

public class NPCScript : MonoBehaviour {
	
	public AudioClip sndPunch;
	public AudioClip sndJump;
	public AudioClip sndWha;
	
	public AudioClip sndDie;
	public AudioClip sndLand;
	
	/// <summary>
	/// Counts consecutive airborne steps; landing after more than 10 of them plays the landing
	/// sound.
	/// </summary>
	int airTime;
	
	private CharacterController cc;
	
	public GameObject exclamationPrefab;
	
	private Vector3 moveVector;
	private bool grounded;
	
	private GameObject CharaModel;
	
	GameObject targetObj;
	
	MasterScript masterScript;
	
	
	private bool punching;
	
	HitScript hitScript;
	
	public int health = 10;
	public bool dead;
	
	public bool gullible = true;
	
	/// <summary>
	/// Each entry is a two-item ArrayList holding the target GameObject and an int running score,
	/// positive for liking and negative for disliking.
	/// </summary>
	ArrayList otherEntities = new ArrayList();
	
	
	/// <summary>
	/// Makes the death sound play only on the first dead step.
	/// </summary>
	bool beenAlive = true;
	
	
	/// <summary>
	/// Score of the target ReThink chose last; a negative value makes the NPC punch once it is in
	/// range.
	/// </summary>
	int currentFeeling;
	
	void Start () {
	
		cc = GetComponent<CharacterController>();
		
		hitScript = GetComponent<HitScript>();
		
		CharaModel = transform.Find("CharaModel").gameObject;
		
		masterScript = GameObject.Find("MasterObj").GetComponent<MasterScript>();
	}
	
	void FixedUpdate () {
		
		if(hitScript.dead == false){
			
			for(int i = 0; i < masterScript.sentenceBubbles.Count; i++){
				
				// Only gullible NPCs react, and only once the bubble's growing reach exceeds their
				// distance from it.
				if( ((SentenceBubble)masterScript.sentenceBubbles[i]).sentenceSubject == gameObject
					&& gullible == true
					&& Vector3.Distance(transform.position,((SentenceBubble)masterScript.sentenceBubbles[i]).gameObject.transform.position)<((SentenceBubble)masterScript.sentenceBubbles[i]).sentenceReach){
						
						
						bool alreadySaid = false;
					
						// Checks the bubble's record of NPCs it has already reached, so each
						// sentence affects each NPC once.
						for(int j = 0; j < ((SentenceBubble)masterScript.sentenceBubbles[i]).lastestDoneIndex; j++){
						
							if(((SentenceBubble)masterScript.sentenceBubbles[i]).alreadyDone[j] == gameObject){
								alreadySaid = true;
							}
						
						}
						
						if(alreadySaid == false){
						
							((SentenceBubble)masterScript.sentenceBubbles[i]).alreadyDone[((SentenceBubble)masterScript.sentenceBubbles[i]).lastestDoneIndex] = gameObject;
						
							((SentenceBubble)masterScript.sentenceBubbles[i]).lastestDoneIndex++;
						}
						
						print(alreadySaid);
						
						if(alreadySaid == false){
							
							int alreadyTargeted = -1;
							
							for(int k = 0; k < otherEntities.Count; k++){
								
								// If the target already has an entry, the sentence's change is
								// added: a score of 2 plus a change of -5 gives -3.
								if( ((SentenceBubble)masterScript.sentenceBubbles[i]).sentenceTarget == (GameObject)((ArrayList)otherEntities[k])[0] ){
									alreadyTargeted = k;
									((ArrayList)otherEntities[k])[1] = ((int)((ArrayList)otherEntities[k])[1])+((SentenceBubble)masterScript.sentenceBubbles[i]).feelingsChange;
									print( ((int)((ArrayList)otherEntities[k])[1]).ToString()+" <3" );
								}
							}
							
							// The first sentence about a target starts a new entry at the
							// sentence's change.
							if(alreadyTargeted == -1){
								
								ArrayList tempArr = new ArrayList();
								
								tempArr.Add(((SentenceBubble)masterScript.sentenceBubbles[i]).sentenceTarget);
								tempArr.Add(((SentenceBubble)masterScript.sentenceBubbles[i]).feelingsChange);
								
								otherEntities.Add(tempArr);
								
								print( ((int)((ArrayList)otherEntities[otherEntities.Count-1])[1]).ToString()+" <3" );
							}
							
							ReThink();
							
							audio.PlayOneShot(sndWha);
							
							GameObject exm = (GameObject)Instantiate(exclamationPrefab);
							exm.transform.position = transform.position+Vector3.up;
							
							// A reaction hop; clearing grounded lets gravity act on this step.
							moveVector.y = 0.2F;
							grounded = false;
						}
					}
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
		
			// A dead target is dropped and a new one is chosen.
			if(targetObj != null && targetObj.GetComponent<HitScript>().dead == true){
				punching = false;
				targetObj = null;
				ReThink();
			}
		
			if(targetObj != null){
				
					
					// The NPC steers only while the target is more than 1.7 units away on x;
					// inside that band it stops and may punch.
					if(targetObj.transform.position.x < transform.position.x-1.7F){
						punching = false;
						
						moveVector.x-=0.1F;
						
						
						Ray leftCheckRay = new Ray(transform.position-Vector3.right*0.5F,-Vector3.right);
						RaycastHit leftCheckHit = new RaycastHit();
						
						// A blocker within 1 unit ahead that is not the target, with free space
						// one unit higher, is jumped over if the NPC is on the ground.
						if(Physics.Raycast (leftCheckRay,out leftCheckHit,1)){
							
							Ray topCheckRay = new Ray(transform.position+Vector3.up-Vector3.right*0.5F,-Vector3.right);
							RaycastHit topCheckHit = new RaycastHit();
						
							
							if(leftCheckHit.collider != targetObj.collider && !Physics.Raycast (topCheckRay,out topCheckHit,1) && grounded == true){
								
								moveVector.y = 0.2F;
								audio.PlayOneShot(sndJump);
								grounded = false;
							}
						}
					}else if(targetObj.transform.position.x > transform.position.x+1.7F){
						punching = false;
					
						moveVector.x+=0.1F;
						
						Ray rightCheckRay = new Ray(transform.position+Vector3.right*0.5F,Vector3.right);
						RaycastHit rightCheckHit = new RaycastHit();
						
						if(Physics.Raycast (rightCheckRay,out rightCheckHit,1)){
							
							Ray topCheckRay = new Ray(transform.position+Vector3.up+Vector3.right*0.5F,Vector3.right);
							RaycastHit topCheckHit = new RaycastHit();
						
							if(rightCheckHit.collider != targetObj.collider && !Physics.Raycast (topCheckRay,out topCheckHit,1) && grounded == true){
							
								moveVector.y = 0.2F;
								audio.PlayOneShot(sndJump);
								grounded = false;
							}
						}
					}else{if(currentFeeling<0){
					
						// In range, only a negative feeling starts a punch; with a positive one
						// the NPC just stays near the target.
						punching = true;
						CharaModel.animation.CrossFade("punch");
						if(targetObj.transform.position.x < transform.position.x){
							CharaModel.transform.LookAt(CharaModel.transform.position-Vector3.right);
						}
						if(targetObj.transform.position.x > transform.position.x){
							CharaModel.transform.LookAt(CharaModel.transform.position+Vector3.right);
						}
						
						
					}
				}			
			}
			
			// Horizontal speed keeps 60% each step, so a steady 0.1 push settles at 0.15.
			moveVector.x*=0.6F;
			
			if(grounded == false){
				
				// Gravity takes 0.01 off each step, so a 0.2 hop rises for about 20 steps.
				moveVector.y-=0.01F;
				
				if(moveVector.y>0){
					if(!punching){
						CharaModel.animation.CrossFade("rise");
					}
				}else if(moveVector.y < -0.01F){
					
					if(!punching){
						CharaModel.animation.CrossFade("fall");
					}
				}
			
			
			}else{
				moveVector.y = 0;
			}
			
			
			
			
		
			// Moves shorter than 0.05 units are not applied.
			if(moveVector.magnitude > 0.05F){
				
				cc.Move(moveVector);
			}
			Quaternion targetRot;
		
			// Saves the old rotation so the turn below can be eased 10% toward the new facing.
			targetRot = CharaModel.transform.rotation;
			
			if(moveVector.x > 0.02F || moveVector.x < -0.02F){
				
				CharaModel.transform.LookAt(CharaModel.transform.position+new Vector3(moveVector.x,0,-0.01F));
				
				if(grounded == true && !punching){
						
						CharaModel.animation.CrossFade("run");
					
				}
			}else{
					
				if(grounded == true && !punching){
				
						CharaModel.animation.CrossFade("idle");
				
				}
			}
		
			CharaModel.transform.rotation = Quaternion.Slerp (targetRot,CharaModel.transform.rotation,0.1F);
			
			// Pins the character to z = 0, which keeps movement on one plane.
			transform.position = new Vector3(transform.position.x,transform.position.y,0);
			
			
			
			if(punching == true){
				 
				 // Each time the punch animation completes, the target takes 1 damage and the
				 // animation restarts from zero.
				 if(CharaModel.animation["punch"].normalizedTime > 0.99F) {
					targetObj.GetComponent<HitScript>().TakeHit(1);
					audio.PlayOneShot(sndPunch);

			    	CharaModel.animation.Play("punch");
			    	CharaModel.animation["punch"].normalizedTime = 0;
			    }
			}else{
				
				// While punching, banked damage stays in HitScript and is collected on the next
				// step without a punch.
				int damage = hitScript.GetDamage();
				
				if(damage > 0){
					
					// Death uses this script's own health and requires going below zero: health 10
					// that takes 10 damage reaches 0 and is still alive.
					health = health - damage;
					
					if(health < 0){
						hitScript.dead = true;
					}
					
					CharaModel.animation.Play("cower");
				}
				
			}
			
			beenAlive = true;
		}else{
			
			if(beenAlive == true){
				beenAlive = false;
				audio.PlayOneShot(sndDie);
			}
			
			CharaModel.animation.Play("die");
			
			// Lowers the collider center by one unit while dead; EnemySpawnerScript restores it on
			// respawn.
			cc.center = new Vector3(0,-1F,0);
			
		}
		
		Ray buttonRay = new Ray(transform.position,-Vector3.up);
		RaycastHit buttonHit = new RaycastHit();
		// Checks layer 10 only: a button surface within 1 unit below presses the ButtonScript on
		// its parent. This also runs while dead.
		int colMask = 1 << 10;
		if (Physics.Raycast (buttonRay,out buttonHit, 1F, colMask)) {
			buttonHit.transform.parent.GetComponent<ButtonScript>().Press();
		}
	}
	
	/// <summary>
	/// Prefers the strongest dislike among living targets, then the strongest liking, and otherwise
	/// chooses no target. Zero scores never qualify, and with strict comparisons a tie keeps the
	/// earlier entry. For scores A 3, B -2 and C -4, the target is C with a feeling of -4. When
	/// nothing qualifies, currentFeeling keeps its previous value.
	/// </summary>
	void ReThink () {
		
		
		
		punching = false;
		
		
		print(otherEntities.Count);
		
		int lovedGuy = -1;
		int strongestLove = 0;
		
		for(int n = 0; n < otherEntities.Count; n++){
			
			if((int)((ArrayList)otherEntities[n])[1] > strongestLove && ((GameObject)((ArrayList)otherEntities[n])[0]).GetComponent<HitScript>().dead == false ){
			 	strongestLove = (int)((ArrayList)otherEntities[n])[1];
				lovedGuy = n;
				currentFeeling = strongestLove;
			}
		}
		
		int hatedGuy = -1;
		int strongestHate = 0;
		
		for(int m = 0; m < otherEntities.Count; m++){
			
			if((int)((ArrayList)otherEntities[m])[1] < strongestHate && ((GameObject)((ArrayList)otherEntities[m])[0]).GetComponent<HitScript>().dead == false ){
			 	strongestHate = (int)((ArrayList)otherEntities[m])[1];
				hatedGuy = m;
				currentFeeling = strongestHate;
			}
		}
		
		if(hatedGuy != -1){
			targetObj = (GameObject)((ArrayList)otherEntities[hatedGuy])[0];
		}else if(lovedGuy != -1){
			targetObj = (GameObject)((ArrayList)otherEntities[lovedGuy])[0];
		}else{
			targetObj = null;
		}
	}
	
	
	void OnTriggerEnter (Collider other) {
		
		// A layer-9 trigger deals damage equal to current health.
		if(other.gameObject.layer == 9){
			hitScript.TakeHit(hitScript.health);
		}
	}
	
	
}
