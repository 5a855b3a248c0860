/*
 * Spawns one dragon prefab, chosen by the "stadium" pref, when the scene starts. It places the
 * dragon under the "ImageTarget" object at one tenth scale. A missing or unknown value falls back
 * to the baby prefab.
 */
using UnityEngine;

public class Dragon : MonoBehaviour {

	public GameObject baby;
	public GameObject teen;
	public GameObject adult;

	private GameObject dragon;

	// Use this for initialization
	void Start () {

		Debug.Log("Retrieving stadium: " + PlayerPrefs.GetString("stadium"));

		if (PlayerPrefs.GetString ("stadium") == "BABY") {
			dragon = GameObject.Instantiate (baby);
		} else if (PlayerPrefs.GetString ("stadium") == "TEEN") {
			dragon = GameObject.Instantiate (teen);
		} else if (PlayerPrefs.GetString ("stadium") == "ADULT") {
			dragon = GameObject.Instantiate (adult);
		} else {
			dragon = GameObject.Instantiate (baby);
		}
		// Scale is set after parenting, so 0.1 is relative to ImageTarget.
		dragon.transform.parent = GameObject.Find ("ImageTarget").transform;
		dragon.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
