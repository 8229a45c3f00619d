// Stands in for the Unity engine: vectors, rotations and rays, in Unity's left-handed conventions (System.Numerics does the arithmetic).
using System;
using N = System.Numerics;

namespace UnityEngine {

public struct Vector3 {
	
	public float x, y, z;
	
	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}
	
	public static Vector3 up { get { return new Vector3(0,1,0); } }
	public static Vector3 right { get { return new Vector3(1,0,0); } }
	public float magnitude { get { return MathF.Sqrt(x*x+y*y+z*z); } }
	
	/// <summary>
	/// Any index other than 0 or 1 reads or writes z here, unlike Unity, which throws for an index
	/// outside 0 to 2.
	/// </summary>
	internal float this[int i] {
		get { return i == 0 ? x : i == 1 ? y : z; }
		set { if(i == 0) x = value; else if(i == 1) y = value; else z = value; }
	}
	
	public static float Distance (Vector3 a, Vector3 b) {
		return (a-b).magnitude;
	}
	
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z); }
	public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x,-a.y,-a.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x*d,a.y*d,a.z*d); }
	public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x/d,a.y/d,a.z/d); }
	
	public override string ToString () {
		return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
	}
}

public struct Quaternion {
	
	N.Quaternion q;
	
	Quaternion (N.Quaternion q) {
		this.q = q;
	}
	
	internal static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
	
	// Unity turns about z, then x, then y
	internal static Quaternion Euler (float x, float y, float z) {
		return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y*MathF.PI/180,x*MathF.PI/180,z*MathF.PI/180));
	}
	
	internal Vector3 eulerAngles {
		get {
			float x = MathF.Asin(Math.Clamp(2*(q.W*q.X-q.Y*q.Z),-1,1));
			float y = MathF.Atan2(2*(q.W*q.Y+q.X*q.Z),1-2*(q.X*q.X+q.Y*q.Y));
			float z = MathF.Atan2(2*(q.W*q.Z+q.X*q.Y),1-2*(q.X*q.X+q.Z*q.Z));
			return new Vector3(Degrees(x),Degrees(y),Degrees(z));
		}
	}
	
	static float Degrees (float radians) {
		return (radians*180/MathF.PI+360)%360;
	}
	
	internal static Quaternion Inverse (Quaternion a) {
		return new Quaternion(N.Quaternion.Inverse(a.q));
	}
	
	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
		return new Quaternion(N.Quaternion.Slerp(a.q,b.q,t));
	}
	
	public static Quaternion operator * (Quaternion a, Quaternion b) {
		return new Quaternion(a.q*b.q);
	}
	
	public static Vector3 operator * (Quaternion a, Vector3 v) {
		N.Vector3 turned = N.Vector3.Transform(new N.Vector3(v.x,v.y,v.z),a.q);
		return new Vector3(turned.X,turned.Y,turned.Z);
	}
}

public struct Ray {
	
	public Vector3 origin;
	public Vector3 direction;
	
	public Ray (Vector3 origin, Vector3 direction) {
		this.origin = origin;
		// A zero direction gives NaN components here, where Unity's normalizing gives a zero
		// vector.
		this.direction = direction/direction.magnitude;
	}
}

public struct RaycastHit {
	
	public Vector3 point;
	public Collider collider;
	public Transform transform { get { return collider.transform; } }
}
}
