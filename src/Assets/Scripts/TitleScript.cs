using UnityEngine;

public class TitleScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if( Input.GetButtonDown("Fire1"))
        {
            // Any Fire1 press on the title screen loads Level0.
            Application.LoadLevel("Level0");
        }
	}
}
