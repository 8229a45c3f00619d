/*
 * Represents a spoken sentence as a growing sphere. At start it takes its first word as target and
 * its second as subject, sums the strengths of non-character words into feelingsChange, and
 * registers with MasterScript. Each frame its reach and scale grow, and once the reach passes 15
 * it unregisters and destroys itself.
 */
using UnityEngine;

public class SentenceBubble : MonoBehaviour {
	
	/// <summary>
	/// NPCs this bubble has already affected; NPCScript fills it up to lastestDoneIndex.
	/// </summary>
	public GameObject[] alreadyDone = new GameObject[20];
	
	public WordScript[] sentence;
	public GameObject sentenceTarget;
	
	public GameObject sentenceSubject;
	
	public int feelingsChange;
	
	public float sentenceReach = 0.1F;
	
	public int lastestDoneIndex;
	
	void Start () {
		
		sentenceTarget = sentence[0].gameObject;
		
		sentenceSubject = sentence[1].gameObject;
		
		for(int i = 0; i < sentence.Length; i++){
			
			if(sentence[i].wordType != "CHARACTER"){
				feelingsChange += sentence[i].wordStrength;
			}
		}
		
		GameObject master = GameObject.Find("MasterObj");
		
		MasterScript masterScript = master.GetComponent<MasterScript>();
		
		masterScript.sentenceBubbles.Add(this);
	}
	
	
	void Update () {
		
		sentenceReach+=0.5F;
		
		Debug.DrawLine(transform.position,transform.position+Vector3.right*sentenceReach);
		
		transform.localScale = new Vector3(sentenceReach*2,sentenceReach*2,sentenceReach*2);
		
		
		
		// Starting at 0.1 and growing 0.5 per frame, the reach passes 15 after 30 frames.
		if(sentenceReach>15F){
			
			GameObject master = GameObject.Find("MasterObj");
		
			MasterScript masterScript = master.GetComponent<MasterScript>();
			
			for(int i = 0; i < masterScript.sentenceBubbles.Count; i++){
			
				if(this == (SentenceBubble)masterScript.sentenceBubbles[i]){
					masterScript.sentenceBubbles.RemoveAt(i);
				}
				
			}
			Destroy(gameObject);
		}
	}
	
	
	
	
}
