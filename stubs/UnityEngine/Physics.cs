// Stands in for the Unity engine: box colliders (the box that bounds the turned box), the character controller and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public class Collider : Component {
	
	public Vector3 center;
	public Vector3 size = new Vector3(1,1,1);
	public bool isTrigger;
	
	internal const float skin = 0.001F;
	
	internal static List<Collider> All () {
		List<Collider> all = new List<Collider>();
		foreach(GameObject go in Engine.objects){
			all.AddRange(go.components.FindAll(c => c is Collider).ConvertAll(c => (Collider)c));
		}
		return all;
	}
	
	internal void Bounds (out Vector3 min, out Vector3 max) {
		Quaternion turn = transform.rotation;
		Vector3 mid = transform.position+turn*center;
		Vector3 half = new Vector3(0,0,0);
		for(int i = 0; i < 3; i++){
			Vector3 edge = new Vector3(0,0,0);
			edge[i] = size[i]/2;
			edge = turn*edge;
			half += new Vector3(MathF.Abs(edge.x),MathF.Abs(edge.y),MathF.Abs(edge.z));
		}
		min = mid-half;
		max = mid+half;
	}
	
	internal bool Overlaps (Collider other, int skipAxis) {
		Vector3 min, max, otherMin, otherMax;
		Bounds(out min, out max);
		other.Bounds(out otherMin, out otherMax);
		for(int i = 0; i < 3; i++){
			if(i != skipAxis && (min[i] >= otherMax[i]-skin || max[i] <= otherMin[i]+skin)){
				return false;
			}
		}
		return true;
	}
}

public class CharacterController : Collider {
	
	public bool isGrounded;
	
	/// <summary>
	/// A 1 by 2 by 1 box here, where Unity's controller is a capsule of height 2 and radius 0.5.
	/// </summary>
	public CharacterController () {
		size = new Vector3(1,2,1);
	}
	
	// axis by axis, stopping at contact with any solid collider but its own
	public void Move (Vector3 motion) {
		// The box stops on contact, axis by axis, and climbs no steps or slopes, unlike Unity's
		// controller, which climbs steps up to its stepOffset and slopes up to its slopeLimit.
		List<Collider> all = All();
		Predicate<Collider> touching = c => c.isTrigger && c != this && Overlaps(c,-1);
		List<Collider> triggers = all.FindAll(touching);
		isGrounded = false;
		for(int i = 0; i < 3; i++){
			float step = motion[i];
			Vector3 min, max, otherMin, otherMax;
			Bounds(out min, out max);
			foreach(Collider other in all){
				if(other == this || other.isTrigger || step == 0 || !Overlaps(other,i)){
					continue;
				}
				other.Bounds(out otherMin, out otherMax);
				if(step > 0 && max[i] <= otherMin[i]+skin){
					step = Math.Min(step,otherMin[i]-max[i]);
				}
				if(step < 0 && min[i] >= otherMax[i]-skin && otherMax[i]-min[i] > step){
					step = otherMax[i]-min[i];
					isGrounded |= i == 1;
				}
			}
			Vector3 moved = transform.position;
			moved[i] += step;
			transform.position = moved;
		}
		// Only OnTriggerEnter is sent here; Unity also sends OnTriggerStay and OnTriggerExit.
		foreach(Collider trigger in all.FindAll(touching)){
			if(!triggers.Contains(trigger)){
				Engine.Send(gameObject,"OnTriggerEnter",trigger);
				Engine.Send(trigger.gameObject,"OnTriggerEnter",this);
			}
		}
	}
}

public static class Physics {
	
	// a collider that holds the ray's origin, its surface included, is not hit
	public static bool Raycast (Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = ~(1 << 2)) {
		hit = new RaycastHit();
		foreach(Collider collider in Collider.All()){
			if((layerMask & (1 << collider.gameObject.layer)) == 0){
				continue;
			}
			Vector3 min, max;
			collider.Bounds(out min, out max);
			float near = 0, far = distance;
			bool inside = true;
			for(int i = 0; i < 3; i++){
				float from = ray.origin[i], dir = ray.direction[i];
				inside &= from >= min[i] && from <= max[i];
				if(dir == 0){
					far = from < min[i] || from > max[i] ? -1 : far;
				}else{
					near = Math.Max(near,Math.Min((min[i]-from)/dir,(max[i]-from)/dir));
					far = Math.Min(far,Math.Max((min[i]-from)/dir,(max[i]-from)/dir));
				}
			}
			if(!inside && near <= far){
				distance = near;
				hit.collider = collider;
				hit.point = ray.origin+ray.direction*near;
			}
		}
		return hit.collider != null;
	}
}
}
