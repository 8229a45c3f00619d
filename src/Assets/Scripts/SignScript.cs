/*
 * Shows a "Press <DOWN>" prompt while the player stands within 2 units. Pressing Read writes the
 * eight sign strings into the shared messageText, shows MessagePlane and freezes the player.
 * Pressing Read again clears the text, hides the plane and unfreezes the player. The allowRead
 * flag makes each toggle need a fresh press.
 */
using UnityEngine;

public class SignScript : MonoBehaviour
{
    private GameObject playerObj;
    private TextMesh signText, messageText;

    public string signStringA = "";
    public string signStringB= "";
    public string signStringC = "";
    public string signStringD = "";

    public string signStringE = "";
    public string signStringF = "";
    public string signStringG = "";
    public string signStringH = "";

    /// <summary>
    /// Set only on a FixedUpdate where Read is up, so holding the button across ticks toggles the
    /// sign just once.
    /// </summary>
    private bool allowRead = false;

    /// <summary>
    /// While true, the distance check is skipped and Read only closes the message.
    /// </summary>
    private bool talky;
	// Use this for initialization
	void Start ()
    {
        playerObj = GameObject.Find("Player");
        signText = transform.Find("SignText").gameObject.GetComponent<TextMesh>();
        messageText = GameObject.Find("messageText").GetComponent<TextMesh>();
        signText.text = "";
	}
	
	void FixedUpdate ()
    {
        if (!talky)
        {
            if (Vector3.Distance(playerObj.transform.position, 
                transform.position) < 2.0f)
            {
                signText.text = "Press <DOWN>";
                if (Input.GetButton("Read"))
                {
                    if (allowRead)
                    {
                        allowRead = false;
                        // Each line is followed by a newline even when empty, so the message
                        // always has eight lines.
                        messageText.text = signStringA + "\n";
                        messageText.text += signStringB + "\n";
                        messageText.text += signStringC + "\n";
                        messageText.text += signStringD + "\n";
                        messageText.text += signStringE + "\n";
                        messageText.text += signStringF + "\n";
                        messageText.text += signStringG + "\n";
                        messageText.text += signStringH + "\n";
                        GameObject.Find("MessagePlane").renderer.enabled = true;
                        playerObj.GetComponent<PlayerControl>().frozen = true;
                        talky = true;
                    }
                }
                else
                {
                    allowRead = true;
                }
            }
            else
            {
                // Leaving the 2-unit range removes the prompt.
                signText.text = "";
            }
        }
        else
        {
            if (Input.GetButton("Read"))
            {
                if (allowRead)
                {
                    allowRead = false;
                    messageText.text = "";
                    GameObject.Find("MessagePlane").renderer.enabled = false;
                    playerObj.GetComponent<PlayerControl>().frozen = false;
                    talky = false;
                }
            }
            else
            {
                allowRead = true;
            }
        }
	}
}
