/*
 * Spawns the dragon for the current stadium at 1.8 scale, turned 180 degrees about Y, and starts
 * with the regular camera on and the VR camera and VR GUI off. While the regular camera is active,
 * OnGUI draws two buttons. One stores backFromGameplay and loads scene 0; the other switches to
 * the VR camera and GUI. exitVRMode loads the "Menu" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DragonRegular : MonoBehaviour {

    public GameObject baby;
    public GameObject teen;
    public GameObject adult;

	public GameObject cameraRegular;
	public GameObject cameraVR;
	public GameObject guiVR;

	public GUISkin cardboard;
	public GUISkin exit;

    private GameObject dragon;

    // Use this for initialization
    void Start()
    {
        Debug.Log("Retrieving stadium: " + PlayerPrefs.GetString("stadium"));

        if (PlayerPrefs.GetString("stadium") == "BABY")
        {
            dragon = GameObject.Instantiate(baby);
        }
        else if (PlayerPrefs.GetString("stadium") == "TEEN")
        {
            dragon = GameObject.Instantiate(teen);
        }
        else if (PlayerPrefs.GetString("stadium") == "ADULT")
        {
			dragon = GameObject.Instantiate(adult);
        }
        else
        {
            dragon = GameObject.Instantiate(baby);
        }

        dragon.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);

        dragon.transform.Rotate(0, 180, 0);

		cameraRegular.gameObject.SetActive(true);
		cameraVR.gameObject.SetActive (false);
		cameraVR.SetActive(false);

		guiVR.gameObject.SetActive(false);
		guiVR.SetActive(false);
    }

	public void exitVRMode(){
		SceneManager.LoadScene ("Menu");
	}

	void OnGUI(){

		// Both buttons exist only in regular mode; once the VR objects are switched on they are no
		// longer drawn.
		if (cameraRegular.active) {
			GUI.skin = exit;
			// A square one tenth of the screen height, inset by a thirtieth; for a 1080-pixel-high
			// screen that is 108 pixels at (36, 36).
			if (GUI.Button (new Rect (Screen.height / 30, Screen.height / 30, Screen.height / 10, Screen.height / 10), string.Empty)) {
				PlayerPrefs.SetInt ("backFromGameplay", 1); 
				SceneManager.LoadScene (0);
			}

			GUI.skin = cardboard;


			// This changes the button style of the cardboard GUISkin asset itself, so every user
			// of that skin sees the font size.
			GUI.skin.button.fontSize = Screen.width / 25;

			// The button is a square one fifth of the screen height at the bottom edge, with its
			// left side Screen.width / 6.8 from the right edge.
			if (GUI.Button(new Rect(Screen.width - Screen.width / 6.8f, Screen.height - Screen.height / 5.0f, Screen.height / 5, Screen.height / 5), string.Empty)) {
			    cameraRegular.gameObject.SetActive(false);
				cameraVR.gameObject.SetActive (true);
				cameraVR.SetActive(true);

				guiVR.gameObject.SetActive(true);
				guiVR.SetActive(true);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
