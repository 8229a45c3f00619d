/*
 * Each frame, a ray is cast from the mouse through this object's camera against layers 8 and 31.
 * The word object it hits sets a hover label, and a click adds that word to the sentence if the
 * grammar checks pass. The sentence is an ArrayList of WordScript entries, redrawn every frame
 * with "said"/"is" joiners. OnGUI offers Clear and Execute buttons, and Execute hands a copy of
 * the sentence to a new bubble spawned at Player's position and then empties the list.
 */
using UnityEngine;
using System.Collections;

public class SentenceBuilder : MonoBehaviour
{
    public GameObject bubblePrefab;
	/// <summary>
	/// Holds WordScript entries in click order; Clear and Execute replace the list rather than
	/// emptying it.
	/// </summary>
	private ArrayList sentence;
    private TextMesh SentenceText, SelectText;
	private string currentHover = "";
	// Use this for initialization
	void Start ()
    {
		sentence = new ArrayList();
        SentenceText = GameObject.Find("SentenceText").GetComponent<TextMesh>();
        SelectText = GameObject.Find("SelectText").GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update ()
    {
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();

        // The mask keeps only layers 8 and 31, so any other collider within the 200-unit ray is
        // ignored.
        int wordLayer = (1 << 8) | (1 << 31);
		Debug.DrawLine(ray.origin, ray.origin + (ray.direction*200.0f));

        if (Physics.Raycast(ray, out hit, 200.0f, wordLayer))
        {
			bool alreadyIsInSentence = false;
			// Repeats are found by comparing theWord strings, so two objects carrying the same
			// word count as a repeat.
			for(int i=0;i<sentence.Count;i++) {
				if( ((WordScript)sentence[i]).theWord == hit.transform.GetComponent<WordScript>().theWord ) {
					alreadyIsInSentence = true;

				}
			}
			if(!alreadyIsInSentence ) {
                if (hit.transform.GetComponent<WordScript>().wordType != "CHARACTER" ||
                    hit.transform.GetComponent<WordScript>().wordType == "CHARACTER" && !hit.transform.GetComponent<HitScript>().dead)
                {
				    currentHover = hit.transform.GetComponent<WordScript>().theWord;	
                }
                else
                {
                    currentHover = "<Don't talk to the dead (it's rude)>";
                }
			}
			else {
				currentHover = "<repeat>";
			}
			bool isCharacterAfterSentenceStart = false;
			// A CHARACTER is refused once two or more words exist, so it can only be first or
			// second; this message overrides the hover text set above.
			if(sentence.Count > 1 && hit.transform.GetComponent<WordScript>().wordType == "CHARACTER" ) {
				isCharacterAfterSentenceStart = true;
				currentHover = "<overnoun>";
			}

			bool startsWithAdjective = false;
			// The hover text is set last here, so when it applies it wins over the repeat and dead
			// messages.
			if(sentence.Count == 0 && hit.transform.GetComponent<WordScript>().wordType == "ADJECT" ) {
				startsWithAdjective = true;
				currentHover = "<Cant Start a sentence with that>";
			}

            // Dead characters pass this test but are dropped again inside AddWord.
            if (Input.GetButtonDown("Fire1") && !alreadyIsInSentence && !isCharacterAfterSentenceStart && !startsWithAdjective)
            {
                AddWord(hit.transform.GetComponent<WordScript>());
            }

        }
		else {
			currentHover = "<nothing>";
		}
        SentenceText.text = "";
        // For example, [Fred, happy] renders "Fred is happy ", and [Fred, Bob, happy] renders
        // "Fred said Bob is happy ".
        for (int i = 0; i < sentence.Count; i++)
        {
            if (i == 1)
            {
                if (((WordScript)sentence[i]).wordType == "CHARACTER")
                {
                    SentenceText.text += "said ";
                }
                else 
                {
                    SentenceText.text += "is ";
                }
            }
            else if (i == 2 && ((WordScript)sentence[i-1]).wordType == "CHARACTER")
            {
                SentenceText.text += "is ";
            }
            SentenceText.text += ((WordScript)sentence[i]).theWord + " ";
        }
        SelectText.text = currentHover;
    }

    void OnGUI()
    {
        GUILayout.Label("\n\n\n");
        // The && short-circuit means the Clear button is only drawn while the sentence holds
        // words.
        if (sentence.Count > 0 && GUILayout.Button("Clear"))
        {
			sentence = new ArrayList();
        }
        // Execute is offered only for two or more words whose last word is not a CHARACTER.
        if (sentence.Count > 1 && ((WordScript)sentence[sentence.Count-1]).wordType != "CHARACTER" && GUILayout.Button("Execute"))
        {
            Execute();
        }
		
    }

    void AddWord(WordScript wordScript)
    {
        if (wordScript.wordType != "CHARACTER" || wordScript.wordType == "CHARACTER" && !wordScript.gameObject.GetComponent<HitScript>().dead)
        sentence.Add(wordScript);
    }

    void Execute()
    {
        // If the second word is not a CHARACTER, Player's WordScript is prepended, so [Fred,
        // happy] becomes [Player, Fred, happy].
        if (((WordScript)sentence[1]).wordType != "CHARACTER")
        {
            sentence.Insert(0, GameObject.Find("Player").GetComponent<WordScript>());
        }
        GameObject theBubble = (GameObject)Instantiate(bubblePrefab);
        SentenceBubble bubbleScript = theBubble.GetComponent<SentenceBubble>();
        // The bubble takes a fixed WordScript array, so the list is copied element by element.
        bubbleScript.sentence = new WordScript[sentence.Count];
        for (int i = 0; i < sentence.Count; i++)
        {
            bubbleScript.sentence[i] = (WordScript)sentence[i];
        }
        theBubble.transform.position = GameObject.Find("Player").transform.position;
        // A fresh list lets the next sentence start empty while the bubble keeps its own array.
        sentence = new ArrayList();
    }
}
