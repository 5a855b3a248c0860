/*
 * Colours the first three materials of this object's renderer once, when the object starts. It
 * takes a base colour and a parts colour from two packed integers saved in PlayerPrefs, or, if
 * either key is missing, makes a random pair in which one base channel is strong and two are weak.
 * The "stadium" pref then decides which colour goes on material 0 and which on material 1;
 * material 2 always gets white. Every colour is given alpha 0.1.
 */
using UnityEngine;

public class ChooseColor : MonoBehaviour {

	/// <summary>
	/// Packed 0xRRGGBB integers, filled only when both PlayerPrefs keys exist.
	/// </summary>
	private int baseColor;
	private int partsColor;

	/// <summary>
	/// Channel values from 0 to 255, divided by 255 when the material colours are built.
	/// </summary>
	private int baseR;
	private int baseG;
	private int baseB;

	private int partsR;
	private int partsG;
	private int partsB;

	// Use this for initialization
	void Start () {
		extractColors ();
	}

	// Update is called once per frame
	void Update () {

	}

	private void extractColors() {
		// Both keys must exist; if only one was saved, both colours are still made at random
		// rather than mixing a saved colour with a random one.
		if (PlayerPrefs.HasKey ("baseColor") && PlayerPrefs.HasKey ("partsColor")) {
			baseColor = PlayerPrefs.GetInt ("baseColor");
			partsColor = PlayerPrefs.GetInt ("partsColor");

			// The mask and shift take out one byte per channel; for example 0x336699 gives R 51, G
			// 102 and B 153, and any bits above the low 24 are dropped.
			baseR = (baseColor & 0xFF0000) >> 16;
			baseG = (baseColor & 0xFF00) >> 8;
			baseB = baseColor & 0xFF;

			Debug.Log ("baseR:" + baseR);
			Debug.Log ("baseG:" + baseG);
			Debug.Log ("baseB:" + baseB);

			partsR = (partsColor & 0xFF0000) >> 16;
			partsG = (partsColor & 0xFF00) >> 8;
			partsB = partsColor & 0xFF;

			Debug.Log ("partsR:" + partsR);
			Debug.Log ("partsG:" + partsG);
			Debug.Log ("partsB:" + partsB);
		} else {

            // limitR, from 150 to 255, is the strong channel and limitG and limitB, from 30 to 50,
            // are weak; the int cast truncates, so every value stays within 0 to 255.
            int limitR = (int) Random.Range(150f, 255f);
            int limitG = (int)Random.Range(30f, 50f);
            int limitB = (int)Random.Range(30f, 50f);

            int to_mix_r = (int)Random.Range(150f, 255f);
            int to_mix_g = (int)Random.Range(120f, 200f);
            int to_mix_b = (int)Random.Range(120f, 200f);

            // The integer overload of Random.Range leaves out its maximum, so mix_type is 0, 1 or
            // 2, and each value has a branch below.
            int mix_type = Random.Range(0, 3);

            Debug.Log("mix:" + mix_type);

            // mix_type picks which base channel carries the strong value: 0 red, 1 green, 2 blue.
            // In case 0 the parts channels are rotated, so its strong to_mix_r lands in blue;
            // cases 1 and 2 keep red strongest.
            if (mix_type == 0)
            {
                baseR = limitR;
                baseG = limitG;
                baseB = limitB;

                partsR = to_mix_g;
                partsG = to_mix_b;
                partsB = to_mix_r;
            }
            else if (mix_type == 1)
            {
                baseR = limitG;
                baseG = limitR;
                baseB = limitB;

                partsR = to_mix_r;
                partsG = to_mix_g;
                partsB = to_mix_b;
            }
            else if (mix_type == 2)
            {
                baseR = limitG;
                baseG = limitB;
                baseB = limitR;

                partsR = to_mix_r;
                partsG = to_mix_g;
                partsB = to_mix_b;
            }
            
		}

        // The same channel-to-Color step is used in every branch; for example 153 / 255.0 gives
        // 0.6.
        if (PlayerPrefs.GetString("stadium") == "BABY" || PlayerPrefs.GetString("stadium") == "TEEN")
        {
            // The renderer needs at least three materials. Reading Renderer.materials gives this
            // renderer its own material instances, so the shared material assets stay unchanged.
            GetComponent<Renderer>().materials[0].color = new Color((float)(baseR / 255.0), (float)(baseG / 255.0), (float)(baseB / 255.0), 0.1f);
            GetComponent<Renderer>().materials[1].color = new Color((float)(partsR / 255.0), (float)(partsG / 255.0), (float)(partsB / 255.0), 0.1f);
            GetComponent<Renderer>().materials[2].color = new Color(1, 1, 1, 0.1f);
        }
        else if (PlayerPrefs.GetString("stadium") == "ADULT")
        {
            // ADULT uses the same colours with indices 0 and 1 swapped: base goes on material 1
            // and parts on material 0.
            GetComponent<Renderer>().materials[1].color = new Color((float)(baseR / 255.0), (float)(baseG / 255.0), (float)(baseB / 255.0), 0.1f);
            GetComponent<Renderer>().materials[0].color = new Color((float)(partsR / 255.0), (float)(partsG / 255.0), (float)(partsB / 255.0), 0.1f);
            GetComponent<Renderer>().materials[2].color = new Color(1, 1, 1, 0.1f);
        }
        else
        {
            // Any other stadium value, including an unset one, runs each colour through
            // Utils.Lighten with 0.001 before assigning it.
            GetComponent<Renderer>().materials[0].color = Utils.Lighten(new Color((float)(baseR / 255.0), (float)(baseG / 255.0), (float)(baseB / 255.0), 0.1f), 0.001f);
            GetComponent<Renderer>().materials[1].color = Utils.Lighten(new Color((float)(partsR / 255.0), (float)(partsG / 255.0), (float)(partsB / 255.0), 0.1f), 0.001f);
            GetComponent<Renderer>().materials[2].color = Utils.Lighten(new Color(1, 1, 1, 0.1f), 0.001f);
        }
    }
}
