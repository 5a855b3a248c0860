/// <summary>
/// Dialog texts: Polish where the system language is "Polish", English otherwise.
/// </summary>
public class Strings {

	/// <summary>
	/// Each getter compares language with "Polish" exactly and case-sensitively, so "polish" or
	/// null falls through to the English text.
	/// </summary>
	public static string getScreenShot( string language ){
		if( language == "Polish" ){
			return "Zrzut ekranu został zapisany w telefonie.";
		}
		return "The screenshot has been saved on your phone.";
	}

	public static string getScreenShotFb( string language ){
		if( language == "Polish" ){
			return "Zrzut ekranu został zapisany do publikacji na Facebooku.";
		}
		return "The screenshot has been saved for Facebook.";
	}

	public static string getMarkerInfo( string language ){
		if( language == "Polish" ){
			return "Skieruj aparat na znacznik, aby zobaczyć smoka.";
		}
		return "Point the camera at the marker to see the dragon.";
	}

	public static string getFBPublish( string language ){
		if( language == "Polish" ){
			return "Opublikować na Facebooku?";
		}
		return "Publish on Facebook?";
	}

	/// <summary>
	/// Only the exact string "Polish" gives "Anuluj"; every other value, null included, gives
	/// "Cancel".
	/// </summary>
	public static string getCancel( string language ){
		if( language == "Polish" ){
			return "Anuluj";
		}
		return "Cancel";
	}
}
