using UnityEngine;

/// <summary>
/// The size of the screen in pixels.
/// </summary>
public class Resolution
{
	public static int width { get { return Screen.width; } }
	public static int height { get { return Screen.height; } }
}
