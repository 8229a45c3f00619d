/*
 * Copies another TextMesh's text onto this one every frame.
 */
using UnityEngine;

public class CopyText : MonoBehaviour {
	
	public GameObject source3Dtext;
	
	TextMesh sourceText;
	TextMesh thisText;
	
	void Start () {
		
		sourceText = source3Dtext.GetComponent<TextMesh>();
		thisText = GetComponent<TextMesh>();
		
	}
	
	
	void Update () {
		
		thisText.text = sourceText.text;
		
	}
}
