// Stands in for the Unity engine: the frame, the levels, input, time, the screen and the GUI. The host (example/) drives it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
	
	public static List<GameObject> objects = new List<GameObject>();
	public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
	public static string level;
	internal static string pendingLevel;
	
	// one frame, as the engine runs it
	public static void Frame () {
		// Start goes to every script not yet started, enabled or not, unlike Unity, which starts
		// only enabled ones; FixedUpdate runs once a frame here, where Unity may run it zero or
		// more times.
		foreach(MonoBehaviour script in Scripts(false)){
			script.started = true;
			Send(script,"Start");
		}
		GUILayout.buttons.Clear();
		foreach(string message in new string[]{"FixedUpdate","Update","OnGUI"}){
			foreach(MonoBehaviour script in Scripts(true)){
				if(script.enabled && !script.gameObject.destroyed){
					Send(script,message);
				}
			}
		}
		foreach(GameObject go in objects){
			if(go.animation != null){
				go.animation.Advance();
			}
		}
		foreach(GameObject go in objects.FindAll(go => go.destroyed)){
			go.transform.parent = null;
			objects.Remove(go);
		}
		if(pendingLevel != null){
			Load(pendingLevel);
		}
		Input.pressed.Clear();
		GUILayout.clicked = null;
	}
	
	static List<MonoBehaviour> Scripts (bool started) {
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		foreach(GameObject go in objects){
			foreach(Component component in go.components){
				if(component is MonoBehaviour && ((MonoBehaviour)component).started == started){
					scripts.Add((MonoBehaviour)component);
				}
			}
		}
		return scripts;
	}
	
	// messages are found by name, private or not
	static void Send (MonoBehaviour script, string message, params object[] args) {
		MethodInfo method = script.GetType().GetMethod(message,BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if(method != null){
			method.Invoke(script,args);
		}
	}
	
	internal static void Send (GameObject go, string message, object arg) {
		foreach(Component component in go.components.ToArray()){
			if(component is MonoBehaviour){
				Send((MonoBehaviour)component,message,arg);
			}
		}
	}
	
	// every object not kept goes, and the level's builder makes the new one
	public static void Load (string name) {
		objects.RemoveAll(go => !go.transform.root.gameObject.kept);
		pendingLevel = null;
		level = name;
		levels[name]();
	}
	
	// takes an object and its children out of the scene, to be instantiated
	public static GameObject Prefab (GameObject go) {
		objects.RemoveAll(o => o.transform.root == go.transform);
		return go;
	}
	
	public static void Clear () {
		objects.Clear();
		pendingLevel = null;
	}
}

public static class Application {
	
	public static void LoadLevel (string name) {
		Engine.pendingLevel = name;
	}
}

public static class Input {
	
	public static HashSet<string> held = new HashSet<string>();
	public static HashSet<string> pressed = new HashSet<string>();
	public static Dictionary<string, float> axes = new Dictionary<string, float>();
	public static Vector3 mousePosition;
	
	public static bool GetButton (string name) {
		return held.Contains(name);
	}
	
	public static bool GetButtonDown (string name) {
		return pressed.Contains(name);
	}
	
	public static float GetAxis (string name) {
		float value;
		axes.TryGetValue(name,out value);
		return value;
	}
}

public static class Time {
	
	/// <summary>
	/// A fixed 0.02 s every frame, unlike Unity's Time.deltaTime, which varies with the frame.
	/// </summary>
	public const float deltaTime = 0.02F;
}

public static class Screen {
	
	public const int width = 800;
	public const int height = 600;
}

public static class GUILayout {
	
	public static List<string> buttons = new List<string>();
	public static string clicked;
	
	public static void Label (string text) {
	}
	
	public static bool Button (string text) {
		buttons.Add(text);
		// True when the text equals the host's click, unlike Unity, which reports a mouse click.
		return text == clicked;
	}
}

public static class Debug {
	
	// there is no renderer: it draws nothing
	public static void DrawLine (Vector3 start, Vector3 end) {
	}
}
}
