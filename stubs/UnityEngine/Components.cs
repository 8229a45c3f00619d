// Stands in for the Unity engine: the camera, text, renderer, sound and animation components. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine {

// a 60-degree perspective through its transform
public class Camera : Behaviour {
	
	static readonly float tan = MathF.Tan(MathF.PI/6);
	static readonly float aspect = (float)Screen.width/Screen.height;
	
	public Ray ScreenPointToRay (Vector3 point) {
		Vector3 dir = new Vector3((point.x/Screen.width*2-1)*tan*aspect,(point.y/Screen.height*2-1)*tan,1);
		return new Ray(transform.position,transform.rotation*dir);
	}
	
	public Vector3 WorldToScreenPoint (Vector3 point) {
		Vector3 local = Quaternion.Inverse(transform.rotation)*(point-transform.position);
		return new Vector3((local.x/local.z/tan/aspect+1)*Screen.width/2,(local.y/local.z/tan+1)*Screen.height/2,local.z);
	}
}

public class TextMesh : Component {
	
	public string text = "";
}

public class Renderer : Component {
	
	public bool enabled = true;
}

// a named placeholder: no sound data
public class AudioClip : Object {
	
	public AudioClip (string name) {
		this.name = name;
	}
}

public class AudioSource : Behaviour {
	
	public float volume = 1;
	
	public void PlayOneShot (AudioClip clip) {
		Console.WriteLine("sound: " + clip.name);
	}
}

// each clip lasts 1 s; the one playing advances a frame at a time
public class Animation : Behaviour {
	
	Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
	string playing;
	
	public AnimationState this[string name] {
		get {
			if(!states.ContainsKey(name)){
				states[name] = new AnimationState();
			}
			return states[name];
		}
	}
	
	public void Play (string name) {
		if(name != playing){
			this[name].normalizedTime = 0;
			playing = name;
		}
	}
	
	public void CrossFade (string name) {
		Play(name);
	}
	
	internal void Advance () {
		if(playing != null){
			this[playing].normalizedTime += Time.deltaTime;
		}
	}
}

public class AnimationState {
	
	public float normalizedTime;
}
}
