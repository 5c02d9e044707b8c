using UnityEngine;

/// <summary>
/// Maps 800x480 design coordinates to the screen's.
/// </summary>
public class Utils
{
	public static float getX(float x) { return x * Screen.width / 800f; }
	public static float getY(float y) { return y * Screen.height / 480f; }
}
