/*
 * Sets first_promo in PlayerPrefs if it is absent, and rescales the GUI matrix on each OnGUI call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour {
	void Start () {
		if (!PlayerPrefs.HasKey ("first_promo")) {
			PlayerPrefs.SetInt ("first_promo", 1);
		}
	}

	void Update () {
	}

	void OnGUI () {
		GUI.matrix = Utils.resizeScreen ();
	}
}
