/*
 * Loads the player's saved game from Google Play Games slot 0, parses it as JSON, and derives two
 * pet colors and a stadium name, which it stores in PlayerPrefs. A caller starts the load with
 * LoadState, and the platform later calls OnStateLoaded on this listener, which fills the fields
 * and sets the status flags. Callers then poll getLoading, getSuccess and getFailure to learn the
 * outcome, and can read the base color through getJson. When local and cloud data conflict, the
 * cloud copy is kept.
 */
using System.Text;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

using System.Timers;
using SimpleJSON;


/// <summary>
/// Implements the callback interface of the Play Games saved-state API, so one instance both
/// requests the load and receives its result.
/// </summary>
public class LoadData : OnStateLoadedListener {
	
	private Dictionary<string, object> json;
	/// <summary>
	/// Integer color values chosen in OnStateLoaded, either from a fixed pair tied to a skin flag
	/// or copied from the saved dragon stats.
	/// </summary>
	private int colorBase, colorParts;
	private string stadium;
	/// <summary>
	/// Set only when the platform reports an unsuccessful load.
	/// </summary>
	private bool failure = false;
	/// <summary>
	/// True once the colors written to PlayerPrefs read back equal to the values chosen.
	/// </summary>
	private bool success = false;


	//wait for loading screen.
	private bool loading = true;


	public void LoadState(){


		// The slot is fixed at 0, so only one saved state is ever read.
		int slot = 0;
		// The result does not come back from this call; it is delivered through OnStateLoaded on
		// this object.
		PlayGamesPlatform.Instance.LoadState (slot, this);


	}
	//success loaded
	public void OnStateLoaded(bool success, int slot, byte[] data){

		if (success) {

			// The saved bytes are decoded as UTF-8 text, logged, and then parsed as a JSON
			// document.
			string s = System.Text.Encoding.UTF8.GetString(data);
			Debug.Log (s);

			JSONNode dataParsed = JSONNode.Parse(s);



			// Skin potion flags are checked in a fixed order, and the first true flag picks both
			// colors, so when a save has several flags set, the one earlier in this chain wins.
			// Example: with insXPURPLE_GOLDENX01 true, colorBase becomes 0x62097B and colorParts
			// becomes 0xFFE500, whatever the other flags say.
			if(dataParsed["pet"]["pet_skin_potions"]["insXPURPLE_GOLDENX01"].AsBool){						


				Debug.Log("I wanted so i'm here");
				colorBase = 0x62097B;
				colorParts = 0xFFE500;



			}else{

				if (dataParsed["pet"]["pet_skin_potions"]["insXBLACK_PINKX01"].AsBool) {					

					colorBase = 0x111111;
					colorParts = 0xE723F3;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXHATCH_COLORX01"].AsBool) {					

					// This flag keeps the dragon's own saved colors instead of a fixed pair,
					// reading the same stats that the final else uses.
					colorBase = dataParsed["pet"]["dragon"]["dragon_stats"]["colorBase"].AsInt;
					colorParts = dataParsed["pet"]["dragon"]["dragon_stats"]["colorParts"].AsInt;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXBLACK_WHITEX01"].AsBool) {					

					colorBase = 0x111111;
					colorParts = 0xEEEEEE;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXRED_TURKUSX01"].AsBool) {					

					colorBase = 0xCE0000;
					colorParts = 0x31D3FF;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXDGREEN_PEACHX01"].AsBool) {					

					colorBase = 0x044B00;
					colorParts = 0xD78500;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXBLACK_PEACHX01"].AsBool) {					

					colorBase = 0x111111;
					colorParts = 0xD78500;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXORIG_REDX01"].AsBool) {					

					colorBase = 0xCE0000;
					colorParts = 0xD78500;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXPURPLE_BLACKX01"].AsBool) {					

					colorBase = 0x62097B;
					colorParts = 0x111111;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXDBLUE_WHITEX01"].AsBool) {					

					colorBase = 0x1C37FF;
					colorParts = 0xEEEEEE;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXBROWN_BLACKX01"].AsBool) {					

					colorBase = 0x9D4B00;
					colorParts = 0x111111;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXORIG_SILVERX01"].AsBool) {					

					colorBase = 0xffffff;
					colorParts = 0x3077FF;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXRED_BLACKX01"].AsBool) {					

					colorBase = 0xCE0000;
					colorParts = 0x111111;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXPURPLE_WHITEX01"].AsBool) {					

					colorBase = 0x62097B;
					colorParts = 0xEEEEEE;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXRED_WHITEX01"].AsBool) {					

					colorBase = 0xCE0000;
					colorParts = 0xEEEEEE;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXORIG_GREENX01"].AsBool) {					

					colorBase = 0x3BBD17;
					colorParts = 0xC8C500;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXWHITE_PEACHX01"].AsBool) {					

					colorBase = 0xEEEEEE;
					colorParts = 0xD78500;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXPINK_GOLDENX01"].AsBool) {					

					colorBase = 0xE723F3;
					colorParts = 0xFFE500;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXBROWN_WHITEX01"].AsBool) {					

					colorBase = 0x9D4B00;
					colorParts = 0xEEEEEE;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXDBLUE_BLACKX01"].AsBool) {					

					colorBase = 0x1C37FF;
					colorParts = 0x111111;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXORIG_PURPLEX01"].AsBool) {					

					colorBase = 0x62097B;
					colorParts = 0xC07AD6;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXPURPLE_BLUEX01"].AsBool) {					

					colorBase = 0x62097B;
					colorParts = 0x3034FF;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXORIG_GRAYX01"].AsBool) {					

					colorBase = 0x888383;
					colorParts = 0x0000FF;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXWHITE_BLACKX01"].AsBool) {					

					colorBase = 0xEEEEEE;
					colorParts = 0x111111;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXORIG_PINKX01"].AsBool) {					

					colorBase = 0xFF30A6;
					colorParts = 0xD6D2FF;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXDGREEN_WHITEX01"].AsBool) {					

					colorBase = 0x038A00;
					colorParts = 0xEEEEEE;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXBROWN_PEACHX01"].AsBool) {					

					colorBase = 0x9D4B00;
					colorParts = 0xD78500;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXPURPLE_PURPLEX01"].AsBool) {					

					colorBase = 0x62097B;
					colorParts = 0xC000E4;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXORIG_GOLDENX01"].AsBool) {					

					colorBase = 0xE38D00;
					colorParts = 0;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXWHITE_WHITEX01"].AsBool) {					

					colorBase = 0xEEEEEE;
					colorParts = 0xEEEEEE;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXKHAKI_BLACKX01"].AsBool) {					

					colorBase = 0x869427;
					colorParts = 0x111111;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXPINK_WHITEX01"].AsBool) {					

					colorBase = 0xE723F3;
					colorParts = 0xEEEEEE;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXKHAKI_PEACHX01"].AsBool) {					

					colorBase = 0x869427;
					colorParts = 0xD78500;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXPINK_BLUEX01"].AsBool) {					

					colorBase = 0xE723F3;
					colorParts = 0x3034FF;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXKHAKI_WHITEX01"].AsBool) {					

					colorBase = 0x869427;
					colorParts = 0xEEEEEE;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXBLACK_TURKUSX01"].AsBool) {					

					colorBase = 0x111111;
					colorParts = 0x31D3FF;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXDBLUE_TURKUSX01"].AsBool) {					

					colorBase = 0x1C37FF;
					colorParts = 0x31D3FF;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXGREEN_WHITEX01"].AsBool) {					

					colorBase = 0x038A00;
					colorParts = 0xEEEEEE;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXPINK_BLACKX01"].AsBool) {					

					colorBase = 0xE723F3;
					colorParts = 0x111111;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXGREEN_BLACKX01"].AsBool) {					

					colorBase = 0x038A00;
					colorParts = 0x111111;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXORIG_BLACKX01"].AsBool) {					

					colorBase = 0x34373E;
					colorParts = 0x3034FF;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXDBLUE_PEACHX01"].AsBool) {					

					colorBase = 0x1C37FF;
					colorParts = 0xD78500;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXPURPLE_PEACHX01"].AsBool) {					

					colorBase = 0x62097B;
					colorParts = 0xD78500;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXORIG_BLUEX01"].AsBool) {					

					colorBase = 0x0E7EA8;
					colorParts = 0xCF5ECA;					

				}else if (dataParsed["pet"]["pet_skin_potions"]["insXDGREEN_BLACKX01"].AsBool) {					

					colorBase = 0x038A00;
					colorParts = 0x111111;					

				}else{


					Debug.Log("But why dafq im also here");



					// With no listed flag set, the colors come from the dragon's stats, as they do
					// for insXHATCH_COLORX01.
					colorBase = dataParsed["pet"]["dragon"]["dragon_stats"]["colorBase"].AsInt;
					colorParts = dataParsed["pet"]["dragon"]["dragon_stats"]["colorParts"].AsInt;


				}
			}			

			// Value reads the stadium entry as a string, which is stored next to the colors.
			stadium = dataParsed["pet"]["pet_stadium"].Value;

			// The colors and the stadium are saved under the keys baseColor, partsColor and
			// stadium.
			PlayerPrefs.SetInt("baseColor", colorBase);
			PlayerPrefs.SetInt("partsColor", colorParts);

			PlayerPrefs.SetString("stadium", stadium);



			// Reads both colors back from PlayerPrefs and marks success only if both match what
			// was just written; the stadium string is not part of this check, and loading is
			// cleared right after it either way.
			if (PlayerPrefs.GetInt("baseColor") == colorBase && PlayerPrefs.GetInt("partsColor") == colorParts){

				// this. is needed because the success parameter hides the field of the same name.
				this.success = true;
			}



			//stop loading
			loading = false;

			Debug.Log("saved stadium:"+stadium);

		} else {
			// On a failed load only failure is set and loading keeps its true value, so pollers
			// must test getFailure rather than wait for getLoading to turn false.
			failure = true;						
		}


	}

	public void OnStateSaved(bool success, int slot) {
		//nothing to do
	}

	public byte[] OnStateConflict(int slot, byte[] local, byte[] server) {
		//conflict resolver
		//we do not save players dragons from conflict scene, return server data
		return server;
	}


	public bool getFailure(){
		return failure;
	}


	/// <summary>
	/// True until a successful load has finished.
	/// </summary>
	public bool getLoading(){
		return loading;
	}

	/// <summary>
	/// True only after a load whose colors were confirmed in PlayerPrefs.
	/// </summary>
	public bool getSuccess(){
		return success;
	}


	/// <summary>
	/// Returns colorBase, not the parsed JSON; before any successful load it holds 0, the int
	/// default.
	/// </summary>
	public int getJson(){
		return colorBase;
	}


}
