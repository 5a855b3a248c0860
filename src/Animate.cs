/*
 * Drives an animated character: each press of the primary mouse button plays a random animation
 * with a sound, and once no press or spawn has been recorded for more than 40 seconds it places a
 * short-lived spawned object behind the character. Start loads the mute setting, stamps
 * "last_action" in PlayerPrefs and starts a 5-second idle check; presses and spawns both rewrite
 * that stamp. The PlayerPrefs int "visible" gates presses and spawns at 1, while at 0 OnGUI shows
 * a marker hint box instead. OnGUI also draws an exit button that loads the Menu scene and a
 * camera button that saves a screenshot and raises a confirmation box half a second later.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

public class Animate : MonoBehaviour {

	/// <summary>
	/// Holds the system language enum name, for example "English", which every Strings lookup in
	/// OnGUI receives.
	/// </summary>
	private string language = string.Empty;

	private bool animate = true;

	private bool fbDialog;

	public GameObject shit;

	public GUISkin camera;
	public GUISkin fbCamera;
	public GUISkin board;
	public GUISkin button;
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

	/// <summary>
	/// Loaded in Start; "BABY" is used when the "stadium" key has never been saved.
	/// </summary>
	private string stadium = string.Empty;
	/// <summary>
	/// True only when the "mute" pref is exactly 1; a missing key reads as 0, so sounds play by
	/// default.
	/// </summary>
	private bool mute;
	
	private bool screenshot;
	private bool screenshotFb;

	void Awake() {
	}

	// Use this for initialization
	void Start () {
		language = Application.systemLanguage.ToString();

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

		// Stamping here starts the idle timer at scene start: with Start near time zero and checks
		// every 5 seconds, the first spawn comes at the 45-second check.
		PlayerPrefs.SetFloat ( "last_action", getTime() );

		// Runs addPoop immediately and then every 5 seconds of scaled time.
		InvokeRepeating("addPoop", 0f, 5f);
	}
	
	// Update is called once per frame
	void Update () {
		// A new handleAnims coroutine starts on every frame while visible, but it does nothing
		// unless the button went down on that frame.
		if( PlayerPrefs.GetInt("visible") == 1 ){
			StartCoroutine ("handleAnims");
		}
	}

	void addPoop(){
		if( PlayerPrefs.GetInt("visible") == 1 ){
			long now = getTime ();
			Debug.Log ("now: " + now);
			// The stamp is stored as a float and cast back; a missing key yields 0.
			long then = (long) PlayerPrefs.GetFloat ( "last_action", 0 );
			Debug.Log ("then: " + then);
			// getTime returns whole seconds times 1000, so this is whole idle seconds: now 57000,
			// then 12000 gives 45, which passes the check below; 52000 gives 40, which does not.
			long diff = ( now - then ) / 1000;
			Debug.Log ("From last action: " + diff);
			if( diff > 40 ){
				StartCoroutine( "addShit" );
			}
			
		}
	}

	IEnumerator addShit() {
		
		// The forward vector is normalized and scaled to 300 units so the spawn lands 300 units
		// behind the object, whatever its scale.
		Vector3 shift = gameObject.transform.forward;
		
		shift.Normalize ();
		
		shift.Scale (new Vector3 (300f, 300f, 300f));
		
		Vector3 position = gameObject.transform.position - shift;
		
		if( !mute){
			gameObject.GetComponent<AudioSource>().PlayOneShot(sound_fart);
		}

		
		// The prefab is rotated -90 degrees about the X axis.
		GameObject poo = Instantiate ( shit, position, Quaternion.AngleAxis ( -90, new Vector3 ( 1, 0, 0 ) ))	;
		// Restamping means the next spawn again needs more than 40 idle seconds, so an idle player
		// sees one spawn about every 45 seconds.
		PlayerPrefs.SetFloat ( "last_action", getTime() );
		// Parenting under the object named "ImageTarget" makes the spawn follow that object's
		// transform.
		poo.transform.parent = GameObject.Find ("ImageTarget").transform;
		
		// Each spawned object is removed 5 seconds after it appears.
		yield return new WaitForSeconds(5);
		Destroy(poo);
	}
	
	IEnumerator handleAnims()  
	{
		if (Input.GetMouseButtonDown(0))
		{
			PlayerPrefs.SetFloat ( "last_action", getTime() );
			// The integer overload excludes its maximum, so rand is 0 to 10 and each value has its
			// own case below.
			int rand = UnityEngine.Random.Range(0,11);

			// The stamp is written before this 0.1-second wait, so the idle timer resets on the
			// press frame and the clip starts slightly later.
			yield return new WaitForSeconds(0.1f);

			// Each case plays a named clip on the Animation component and, unless muted, a
			// one-shot sound; several cases share audio3.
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
		
		
	}

	void OnGUI(){
		GUI.skin = exit;	
		
		// Sizes come from Screen.height only: on a 1080-pixel-high screen this is a 108-pixel
		// square inset 36 pixels from the top-left corner.
		if( GUI.Button ( new Rect ( Screen.height/30, Screen.height/30, Screen.height/10, Screen.height/10 ), string.Empty ) ){
			
			PlayerPrefs.SetInt("backFromGameplay", 1);
			
			// The observer is looked up by name and destroyed only if it exists, so leaving
			// without one is fine.
			GameObject AdBannerObserver = GameObject.Find("_AdBannerObserver");
			if(AdBannerObserver != null)
			{
				Destroy(AdBannerObserver);
			}
			Application.LoadLevel ("Menu");
		}

		GUI.skin = camera;
		
		// On a 1080-pixel-high screen this is a 180-pixel square at x 36, y 900, flush with the
		// bottom edge.
		if( GUI.Button ( new Rect ( Screen.height/30, Screen.height-Screen.height/6, Screen.height/6, Screen.height/6 ), string.Empty ) ){
			if( !mute ){
				GetComponent<AudioSource>().PlayOneShot(shutter);
			}
			animate = false;
			
			Debug.Log ( "Trying to write scrteenshot here: " + Application.persistentDataPath );
			
			
			// The timestamp gives one file name per second, so two captures within the same second
			// share a name.
			var str = "../../../../screenshot" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
			
			Application.CaptureScreenshot ( str );
			
			// The confirmation flag is raised by a coroutine half a second after the capture
			// request.
			StartCoroutine ( showSSDialog () );
		}

		// The hint box is redrawn on every GUI pass for as long as visible is 0.
		if( PlayerPrefs.GetInt("visible") == 0 ){
			showDialogInfo ();
		}
		
		
		if (screenshot) {
			GUI.skin = board;
			// This writes into the board skin's box style, so the 40-point size stays for every
			// later use of that skin.
			GUI.skin.box.fontSize = 40;
			// The box is half the screen in each dimension and centred: at 1920 by 1080 it spans x
			// 480 to 1440 and y 270 to 810.
			GUI.Box ( new Rect(Screen.width/2 - Screen.width/4, Screen.height/2 - Screen.height/4, Screen.width/2, Screen.height/2 ), Strings.getScreenShot( language ) );
			
			GUI.skin = button;
			
			// At 1920 by 1080 the OK button is 480 by 135, at x 720, starting at mid-height.
			if( GUI.Button ( new Rect (  Screen.width/2 - Screen.width/8,  Screen.height/2, Screen.width/4, Screen.height/8 ), "OK" ) ) {
				screenshot = false;
			}
		}
		
		if( screenshotFb ){
			GUI.skin = board;
			GUI.skin.box.fontSize = 40;
			GUI.Box ( new Rect(Screen.width/2 - Screen.width/4, Screen.height/2 - Screen.height/4, Screen.width/2, Screen.height/2 ), Strings.getScreenShotFb( language ) );
			
			GUI.skin = button;
			if( GUI.Button ( new Rect (  Screen.width/2 - Screen.width/8,  Screen.height/2, Screen.width/4, Screen.height/8 ), "OK" ) ) {
				screenshotFb = false;
			}
		}
	}

	void showDialogInfo (){
		GUI.skin = board;
		GUI.skin.box.fontSize = 40;
		GUI.Box ( new Rect(Screen.width/2 - Screen.width/4, Screen.height/2 - Screen.height/4, Screen.width/2, Screen.height/2 ), Strings.getMarkerInfo( language ) );
	}

	/// <summary>
	/// Cancel starts a fifth of the width left of centre and Ok starts at centre, so the two
	/// equal-width buttons meet in the middle; both close the dialog and set animate back to true.
	/// </summary>
	void showDialogPublishFB (){
		GUI.skin = board;
		GUI.skin.box.fontSize = 40;
		GUI.Box ( new Rect(Screen.width/2 - Screen.width/4, Screen.height/2 - Screen.height/4, Screen.width/2, Screen.height/2 ), Strings.getFBPublish( language ) );
		
		GUI.skin = button;
		GUI.skin.button.fontSize = 30;
		if( GUI.Button ( new Rect (  Screen.width/2 - Screen.width/5,  Screen.height/2, Screen.width/5, Screen.height/8 ), Strings.getCancel( language ) ) ) {
			fbDialog = false;
			animate = true;
		}
		
		if( GUI.Button ( new Rect ( Screen.width/2,  Screen.height/2, Screen.width/5, Screen.height/8 ), "Ok" ) ) {
			fbDialog = false;
			animate = true;
		}
	}

	/// <summary>
	/// Re-enabling the component resumes its Update and OnGUI calls.
	/// </summary>
	void SetInit(){
		this.enabled = true;
	}
	
	/// <summary>
	/// Time.time and WaitForSeconds both use scaled time, so a timeScale of 0 also freezes the idle
	/// timer, the press delay and the 5-second spawn lifetime.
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
	/// Waits half a second of scaled time and then sets the flag that OnGUI reads to draw the
	/// screenshot box.
	/// </summary>
	IEnumerator showSSDialog( ) {
		yield return new WaitForSeconds(.5f);
		screenshot = true;
	}

	public static long getTime()
	{
		// The cast binds before the multiplication, so fractional seconds are dropped: a Time.time
		// of 12.7 gives 12 and then 12000.
		return (long) Time.time * 1000;
	}
	
}
