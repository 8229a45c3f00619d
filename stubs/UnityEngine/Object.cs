// Stands in for the Unity engine: the objects of the scene, their components and the transform hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

/// <summary>
/// Instantiate and Destroy cast their argument to GameObject, so passing a component throws here,
/// while Unity accepts components for both. Instantiate copies only public instance fields by
/// reflection, cloning arrays one level deep, where Unity copies all serialized fields. Destroy
/// only sets a flag on the object and its children.
/// </summary>
public class Object {
	
	public string name;
	
	public static Object Instantiate (Object original) {
		return Copy((GameObject)original, null);
	}
	
	static GameObject Copy (GameObject original, Transform parent) {
		GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
		copy.tag = original.tag;
		copy.layer = original.layer;
		copy.transform.parent = parent;
		copy.transform.localPosition = original.transform.localPosition;
		copy.transform.localRotation = original.transform.localRotation;
		copy.transform.localScale = original.transform.localScale;
		foreach(Component component in original.components){
			if(component is Transform){
				continue;
			}
			Component fresh = copy.Add(component.GetType());
			foreach(FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)){
				object value = field.GetValue(component);
				field.SetValue(fresh, value is Array ? ((Array)value).Clone() : value);
			}
		}
		foreach(Transform child in original.transform.children){
			Copy(child.gameObject, copy.transform);
		}
		return copy;
	}
	
	public static void Destroy (Object obj) {
		GameObject go = (GameObject)obj;
		go.destroyed = true;
		foreach(Transform child in go.transform.children){
			Destroy(child.gameObject);
		}
	}
	
	public static void DontDestroyOnLoad (Object target) {
		GameObject go = target as GameObject ?? ((Component)target).gameObject;
		go.transform.root.gameObject.kept = true;
	}
}

public class GameObject : Object {
	
	public string tag = "Untagged";
	public int layer;
	internal bool destroyed, kept;
	internal List<Component> components = new List<Component>();
	
	public GameObject (string name) {
		this.name = name;
		Add(typeof(Transform));
		Engine.objects.Add(this);
	}
	
	public Transform transform { get { return (Transform)components[0]; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	
	public T AddComponent<T> () where T : Component {
		return (T)Add(typeof(T));
	}
	
	internal Component Add (Type type) {
		Component component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		return component;
	}
	
	public T GetComponent<T> () where T : Component {
		return (T)components.Find(c => c is T);
	}
	
	public static GameObject Find (string name) {
		return Engine.objects.Find(go => go.name == name);
	}
	
	/// <summary>
	/// A tag that no object carries gives an empty array here, while Unity throws for a tag that is
	/// not defined.
	/// </summary>
	public static GameObject[] FindGameObjectsWithTag (string tag) {
		return Engine.objects.FindAll(go => go.tag == tag).ToArray();
	}
}

public class Component : Object {
	
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public Camera camera { get { return GetComponent<Camera>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	
	public T GetComponent<T> () where T : Component {
		return gameObject.GetComponent<T>();
	}
}

public class Behaviour : Component {
	
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	
	internal bool started;
	
	public static void print (object message) {
		Console.WriteLine(message);
	}
}

public class Transform : Component {
	
	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1,1,1);
	internal Quaternion localRotation = Quaternion.identity;
	internal List<Transform> children = new List<Transform>();
	Transform parentTransform;
	
	// the host sets it; the local position and rotation are kept
	public Transform parent {
		get { return parentTransform; }
		set {
			if(parentTransform != null){
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if(value != null){
				value.children.Add(this);
			}
		}
	}
	
	public Transform root { get { return parent == null ? this : parent.root; } }
	
	public Vector3 position {
		get { return parent == null ? localPosition : parent.position+parent.rotation*localPosition; }
		set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation)*(value-parent.position); }
	}
	
	public Quaternion rotation {
		get { return parent == null ? localRotation : parent.rotation*localRotation; }
		set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation)*value; }
	}
	
	public Vector3 eulerAngles {
		get { return rotation.eulerAngles; }
		set { rotation = Quaternion.Euler(value.x,value.y,value.z); }
	}
	
	public Vector3 forward { get { return rotation*new Vector3(0,0,1); } }
	
	/// <summary>
	/// Only direct children are matched, by exact name, while Unity also takes a path with slashes.
	/// </summary>
	public Transform Find (string name) {
		return children.Find(child => child.gameObject.name == name);
	}
	
	public void LookAt (Vector3 target) {
		Vector3 dir = target-position;
		if(dir.magnitude > 0){
			rotation = Quaternion.Euler(-MathF.Asin(dir.y/dir.magnitude)*180/MathF.PI,MathF.Atan2(dir.x,dir.z)*180/MathF.PI,0);
		}
	}
	
	public void Rotate (float x, float y, float z) {
		localRotation = localRotation*Quaternion.Euler(x,y,z);
	}
}
}
