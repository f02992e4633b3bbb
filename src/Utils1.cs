using UnityEngine;

/// <summary>
/// Sizes made for the 800x480 design screen, scaled to the current Screen.
/// </summary>
public class Utils1 {
	public static float getX(float x){
		return x * Screen.width / 800f;
	}
	public static float getY(float y){
		return y * Screen.height / 480f;
	}
}
