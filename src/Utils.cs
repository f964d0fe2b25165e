/*
 * Scales 800x480 layout values to the screen; x 400 becomes 800 at width 1600.
 */
using UnityEngine;

public class Utils {
	public static float getX(float valX)
	{
		return valX/800*Screen.width;
	}

	public static float getY(float valY)
	{
		return valY/480*Screen.height;
	}
}
