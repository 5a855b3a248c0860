/*
 * Drives an animated character that reacts to a TouchScript tap or a gaze trigger by playing a
 * random animation with a sound. Once the "last_action" stamp in PlayerPrefs is more than 40
 * seconds old, it places a short-lived spawned object behind the character. Start loads the mute
 * and first-help settings, stamps "last_action" and starts a 5-second idle check. Awake turns off
 * vsync and seeds the first-help pref. Tap and gaze-trigger handling never touch "last_action";
 * only Start and each spawn do, so spawns follow the idle cadence whether or not the player taps.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

[RequireComponent(typeof(Collider))]
public class AnimateRegular : MonoBehaviour, IGvrGazeResponder  {

	private string language = string.Empty;

	private bool animate = true;

	private bool fbDialog;

	public GameObject shit;

	public GUISkin camera;
	public GUISkin fbCamera;
	public GUISkin board;
	public GUISkin button;
	public GUISkin helpButton;
	public GUISkin gest_touch;
	public GUISkin gest_zoom;
	public GUISkin gest_rotate;
	public GUISkin gest_move;
	public GUISkin exit;
	
	public AudioClip sound_fart;
	public AudioClip audio1;
	public AudioClip audio2;
	public AudioClip audio3;
	public AudioClip audio4;
	public AudioClip audio5;
	public AudioClip audio6;
	public AudioClip audio7;
	public AudioClip audio8;
	public AudioClip audio9;
	public AudioClip audio10;
	public AudioClip shutter;

	private string stadium = string.Empty;
	private bool mute;

	private bool screenshot;
	private bool screenshotFb;
	private bool help;
	private bool first_help;

	private bool isGazing;

	void Awake() {
		// A vSyncCount of 0 stops the frame rate from being tied to the display refresh.
		QualitySettings.vSyncCount = 0;

		// The pref is written only when the key is missing, so a value saved later is left alone.
		if( !PlayerPrefs.HasKey("first_regular_help")){
			PlayerPrefs.SetInt ( "first_regular_help", 1 );
		} 
	}

	// Use this for initialization
	void Start () {
		language = Application.systemLanguage.ToString();
		
		// first_help is true only while the pref is exactly 1.
		if( PlayerPrefs.GetInt("first_regular_help") == 1 ){
			first_help = true;
		} else {
			first_help = false;
		}
		if( !PlayerPrefs.HasKey("stadium") ){
            stadium = "BABY";
		} else {
			stadium = PlayerPrefs.GetString( "stadium" );
		}
		
		if( PlayerPrefs.GetInt("mute") == 1 ){
			mute = true;
		} else {
			mute = false;
		}
		
		PlayerPrefs.SetFloat ( "last_action", getTime() );
		
		// Runs addPoop immediately and then every 5 seconds of scaled time.
		InvokeRepeating("addPoop", 0f, 5f);
	}

	public void OnGazeEnter() {
	
		SetGazedAt(true);
	}
	
	public void OnGazeExit()
	{
		
		SetGazedAt(false);
	}
	
	/// <summary>
	/// Calls handleAnims directly, so a gaze trigger animates immediately and does not reset the
	/// idle timer.
	/// </summary>
	public void OnGazeTrigger()
	{
		handleAnims();
	}

	// Update is called once per frame
	void Update () {
		

	}
	
	public void SetGazedAt(bool gazedAt) {
		isGazing = gazedAt;

	}

	void addPoop(){
		if( PlayerPrefs.GetInt("visible") == 1 ){
			long now = getTime ();
			Debug.Log ("now: " + now);
			long then = (long) PlayerPrefs.GetFloat ( "last_action", 0 );
			Debug.Log ("then: " + then);
			// getTime returns whole seconds times 1000, so this is whole idle seconds: 47000 minus
			// 5000 gives 42, which triggers a spawn; 45000 minus 5000 gives 40, which does not.
			long diff = ( now - then ) / 1000;
			Debug.Log ("From last action: " + diff);
			if( diff > 40 ){
				StartCoroutine( "addShit" );
			}
			
		}
	}
	
	IEnumerator addShit() {
		
		Vector3 shift = gameObject.transform.forward;
		
		shift.Normalize ();
		
		// The forward vector is normalized and then scaled, so the spawn sits 300 units behind the
		// object along its facing.
		shift.Scale (new Vector3 (300f, 300f, 300f));
		
		Vector3 position = gameObject.transform.position - shift;
		
		if( !mute){
			gameObject.GetComponent<AudioSource>().PlayOneShot(sound_fart);
		}

		
		// The prefab is rotated -90 degrees about the X axis.
		GameObject poo = Instantiate ( shit, position, Quaternion.AngleAxis ( -90, new Vector3 ( 1, 0, 0 ) ))	;
		// Only this restamp and the one in Start advance "last_action", giving about one spawn
		// every 45 seconds while visible.
		PlayerPrefs.SetFloat ( "last_action", getTime() );
		// Parenting under "ImageTarget" makes the spawn move with that object.
		poo.transform.parent = GameObject.Find ("ImageTarget").transform;
		
		// Each spawned object is removed after 5 seconds of scaled time.
		yield return new WaitForSeconds(5);
		Destroy(poo);
	}
	
	void OnEnable()
	{
		// A TapGesture must be on this GameObject; pairing this subscription with the removal in
		// OnDisable keeps one handler attached across disable and enable cycles.
		GetComponent<TouchScript.Gestures.TapGesture>().Tapped += tappedHandler;
	}

	void OnDisable()
	{
		GetComponent<TouchScript.Gestures.TapGesture>().Tapped -= tappedHandler;
	}
		
	/// <summary>
	/// The sender and event arguments are ignored; any tap picks a random clip.
	/// </summary>
	void tappedHandler(object sender, EventArgs eventArgs)
	{
		
		Debug.Log("tap occurred!");
		
		// The integer overload excludes 11, so there are eleven outcomes, each with its own case.
		int rand = UnityEngine.Random.Range(0,11);

		switch (rand){
			
		case 0:
			GetComponent<Animation>().Play("Fun1");
			Debug.Log ("fun1");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio2);
			}
			
			break;
		case 1:
			GetComponent<Animation>().Play("Fun2");
			Debug.Log ("fun2");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio3);
			}
			break;
		case 2:
			GetComponent<Animation>().Play("Fun3");
			Debug.Log ("fun3");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio4);
			}
			break;
		case 3:
			GetComponent<Animation>().Play("Fun4");
			Debug.Log ("fun4");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio5);
			}
			break;
		case 4:
			GetComponent<Animation>().Play("Fun5");
			Debug.Log ("fun5");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio2);
			}
			break;
		case 5:
			GetComponent<Animation>().Play("Fun6");
			Debug.Log ("fun6");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio3);
			}
			break;
		case 6:
			GetComponent<Animation>().Play("idle07");
			Debug.Log ("idle07");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio3);
			}
			break;
		case 7:
			GetComponent<Animation>().Play("idle08");
			Debug.Log ("idle07");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio3);
			}
			break;
		case 8:
			GetComponent<Animation>().Play("idle09");
			Debug.Log ("idle07");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio3);
			}
			break;
		case 9:
			GetComponent<Animation>().Play("idle10");
			Debug.Log ("idle07");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio3);
			}
			break;
		case 10:
			GetComponent<Animation>().Play("idle11");
			Debug.Log ("idle07");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio3);
			}
			break;
		default: 
			GetComponent<Animation>().Play("Fun2");
			Debug.Log ("fun2");
			if( !mute){
				GetComponent<AudioSource>().PlayOneShot(audio3);
			}
			break;
		}
	}
	
	/// <summary>
	/// This method uses the same eleven-way clip and sound table as tappedHandler, and it is public
	/// so the gaze trigger can call it.
	/// </summary>
	public void handleAnims()  
	{

			Debug.Log ("tap occurred!");
			
			int rand = UnityEngine.Random.Range(0,11);

			switch (rand){
				
			case 0:
				GetComponent<Animation>().Play("Fun1");
				Debug.Log ("fun1");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio2);
				}
				
				break;
			case 1:
				GetComponent<Animation>().Play("Fun2");
				Debug.Log ("fun2");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio3);
				}
				break;
			case 2:
				GetComponent<Animation>().Play("Fun3");
				Debug.Log ("fun3");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio4);
				}
				break;
			case 3:
				GetComponent<Animation>().Play("Fun4");
				Debug.Log ("fun4");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio5);
				}
				break;
			case 4:
				GetComponent<Animation>().Play("Fun5");
				Debug.Log ("fun5");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio2);
				}
				break;
			case 5:
				GetComponent<Animation>().Play("Fun6");
				Debug.Log ("fun6");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio3);
				}
				break;
			case 6:
				GetComponent<Animation>().Play("idle07");
				Debug.Log ("idle07");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio3);
				}
				break;
			case 7:
				GetComponent<Animation>().Play("idle08");
				Debug.Log ("idle07");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio3);
				}
				break;
			case 8:
				GetComponent<Animation>().Play("idle09");
				Debug.Log ("idle07");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio3);
				}
				break;
			case 9:
				GetComponent<Animation>().Play("idle10");
				Debug.Log ("idle07");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio3);
				}
				break;
			case 10:
				GetComponent<Animation>().Play("idle11");
				Debug.Log ("idle07");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio3);
				}
				break;
			default: 
				GetComponent<Animation>().Play("Fun2");
				Debug.Log ("fun2");
				if( !mute){
					GetComponent<AudioSource>().PlayOneShot(audio3);
				}
				break;
			}
			
		

	}

	void SetInit(){
		this.enabled = true;
	}
	
	/// <summary>
	/// Time.time and WaitForSeconds follow timeScale, so pausing here also freezes the idle timer
	/// and the spawn lifetime.
	/// </summary>
	void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown)
		{
			// pause the game - we will need to hide
			Time.timeScale = 0;
		}
		else
		{
			// start the game back up - we're getting focus again
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// Waits half a second of scaled time and then sets the screenshot flag.
	/// </summary>
	IEnumerator showSSDialog( ) {
		yield return new WaitForSeconds(.5f);
		screenshot = true;
	}

	public static long getTime()
	{
		// The cast applies before the multiplication, so 7.9 seconds becomes 7 and then 7000;
		// results are always whole thousands.
		return (long) Time.time * 1000;
	}
	
}
