using UnityEngine;

public class Utils {

	/// <summary>
	/// Raises each of R, G and B by amount, at most 1; alpha stays.
	/// </summary>
	public static Color Lighten( Color color, float amount ){
		return new Color( Mathf.Min( color.r + amount, 1f ), Mathf.Min( color.g + amount, 1f ), Mathf.Min( color.b + amount, 1f ), color.a );
	}

	/// <summary>
	/// Scales a GUI laid out for 1920x1080 to the current screen.
	/// </summary>
	public static Matrix4x4 resizeScreen(){
		return Matrix4x4.Scale( new Vector3( Screen.width / 1920f, Screen.height / 1080f, 1f ) );
	}
}
