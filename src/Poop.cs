/*
 * Three seconds after the object starts, this fades its material to fully transparent over about
 * one second and keeps its color.
 */
using UnityEngine;
using System.Collections;

public class Poop : MonoBehaviour {

    Color start;
    Color end;
    float t = 0;
    private bool exist = true;

    void Start()
    {
        start = GetComponent<Renderer>().material.color;
        end = new Color(start.r, start.g, start.b, 0);
        StartCoroutine("armageddon");
    }
    
    void Update()
    {
        if (!exist)
        {
            // Lerp clamps t, so the alpha reaches zero after one second and stays there.
            t += Time.deltaTime * 1f;
            GetComponent<Renderer>().material.color = Color.Lerp(start, end, t);
        }
    }

    IEnumerator armageddon()
    {
        yield return new WaitForSeconds(3);
        exist = false;
    }
}
