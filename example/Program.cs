// The host's part: starts the game on the title, turns each input line into the player's keyboard and mouse
// for its frames, and prints what changed on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {
	
	/// <summary>
	/// Holds each object's last printed State line, so Show prints only what changed; objects gone
	/// from Engine.objects are found by their keys here.
	/// </summary>
	static Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();
	static string shownLevel, shownButtons = "";
	
	static void Main () {
		Start();
		Show();
		string line;
		while((line = Console.ReadLine()) != null){
			Play(line);
			Show();
		}
	}
	
	public static void Start () {
		Engine.Clear();
		Levels.Add();
		Engine.Load("Title");
	}
	
	// [frames] [Button ...] [Horizontal=V] [mouse=X,Y | mouse=Name] [gui=Label]
	public static void Play (string line) {
		int frames = 1, count;
		foreach(string word in line.Split(' ',StringSplitOptions.RemoveEmptyEntries)){
			string[] pair = word.Split('=');
			// A bare number sets the frame count; any other word without a known key, such as
			// Jump, counts as a button, whole, even if it holds an equals sign.
			if(int.TryParse(word,out count)){
				frames = count;
			}else if(pair[0] == "Horizontal"){
				Input.axes["Horizontal"] = float.Parse(pair[1],CultureInfo.InvariantCulture);
			}else if(pair[0] == "mouse"){
				Input.mousePosition = Mouse(pair[1]);
			}else if(pair[0] == "gui"){
				GUILayout.clicked = pair[1];
			}else{
				Input.held.Add(word);
				Input.pressed.Add(word);
			}
		}
		for(int i = 0; i < frames; i++){
			Engine.Frame();
		}
		// Buttons and the axis hold for every frame of the line, but Engine.Frame clears pressed
		// after the first frame, so GetButtonDown is true only once; with 0 frames, pressed waits
		// for the next line's first frame. The mouse position stays until it is set again.
		Input.held.Clear();
		Input.axes.Clear();
	}
	
	static Vector3 Mouse (string at) {
		string[] xy = at.Split(',');
		if(xy.Length == 2){
			return new Vector3(float.Parse(xy[0],CultureInfo.InvariantCulture),float.Parse(xy[1],CultureInfo.InvariantCulture),0);
		}
		// A name instead of X,Y aims at that object's position as seen from Main Camera.
		return GameObject.Find("Main Camera").GetComponent<Camera>().WorldToScreenPoint(GameObject.Find(at).transform.position);
	}
	
	static void Show () {
		if(Engine.level != shownLevel){
			shownLevel = Engine.level;
			Console.WriteLine("level " + shownLevel);
		}
		Dictionary<GameObject, string> now = new Dictionary<GameObject, string>();
		foreach(GameObject go in Engine.objects){
			now[go] = State(go);
			if(!shown.ContainsKey(go)){
				Console.WriteLine("+ " + now[go]);
			}else if(shown[go] != now[go]){
				Console.WriteLine("  " + now[go]);
			}
		}
		foreach(GameObject go in shown.Keys){
			if(!now.ContainsKey(go)){
				// State puts the position in parentheses after the name, so cutting at the first "
				// (" leaves the name.
				Console.WriteLine("- " + shown[go].Substring(0,shown[go].IndexOf(" (")));
			}
		}
		shown = now;
		string buttons = string.Join(" ",GUILayout.buttons);
		if(buttons != shownButtons){
			shownButtons = buttons;
			Console.WriteLine("gui: " + buttons);
		}
	}
	
	static string State (GameObject go) {
		Transform t = go.transform;
		string state = t.parent == null ? go.name + " " + t.position : t.parent.gameObject.name + "/" + go.name + " " + t.localPosition;
		string rotation = t.eulerAngles.ToString();
		// Vector3.ToString prints two decimals, so a rotation is shown only when some angle rounds
		// away from 0.00.
		if(rotation != "(0.00, 0.00, 0.00)"){
			state += " rot " + rotation;
		}
		TextMesh text = go.GetComponent<TextMesh>();
		if(text != null){
			state += " \"" + text.text.Replace("\n"," / ") + "\"";
		}
		if(go.renderer != null){
			state += go.renderer.enabled ? " shown" : " hidden";
		}
		HitScript hitScript = go.GetComponent<HitScript>();
		if(hitScript != null){
			state += " health " + hitScript.health + (hitScript.dead ? " dead" : "");
		}
		return state;
	}
}
