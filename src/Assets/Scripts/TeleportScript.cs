using UnityEngine;

public class TeleportScript : MonoBehaviour {

    public string targetLevel;
    public Vector3 targetPos;

	// Use this for initialization
	void Start () {
        // Only the renderer is turned off, so the object stays active while unseen.
        renderer.enabled = false;
	}
}
