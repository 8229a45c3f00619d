using UnityEngine;

public class SignScript : MonoBehaviour
{
    private GameObject playerObj;
    private TextMesh instructoText, messageText;

    public string signStringA = "";
    public string signStringB= "";
    public string signStringC = "";
    public string signStringD = "";

    public string signStringE = "";
    public string signStringF = "";
    public string signStringG = "";
    public string signStringH = "";

    private bool allowThing = false;

    private bool talky;
	// Use this for initialization
	void Start ()
    {
        playerObj = GameObject.Find("Player");
        instructoText = transform.Find("SignText").gameObject.GetComponent<TextMesh>();
        messageText = GameObject.Find("messageText").GetComponent<TextMesh>();
        instructoText.text = "";
	}
	
	void FixedUpdate ()
    {
        if (!talky)
        {
            if (Vector3.Distance(playerObj.transform.position, 
                transform.position) < 2.0f)
            {
                instructoText.text = "Press <DOWN>";
                if (Input.GetButton("Read"))
                {
                    if (allowThing)
                    {
                        allowThing = false;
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
                    allowThing = true;
                }
            }
            else
            {
                instructoText.text = "";
            }
        }
        else
        {
            if (Input.GetButton("Read"))
            {
                if (allowThing)
                {
                    allowThing = false;
                    messageText.text = "";
                    GameObject.Find("MessagePlane").renderer.enabled = false;
                    playerObj.GetComponent<PlayerControl>().frozen = false;
                    talky = false;
                }
            }
            else
            {
                allowThing = true;
            }
        }
	}
}
