using UnityEngine;

/// <summary>
/// Scales values laid out for the reference screen to the current screen.
/// </summary>
public static class Utils {
	public const float REFERENCE_WIDTH = 800f;
	public const float REFERENCE_HEIGHT = 480f;

	public static float getX (float value) {
		return value * Screen.width / REFERENCE_WIDTH;
	}

	public static float getY (float value) {
		return value * Screen.height / REFERENCE_HEIGHT;
	}

	public static float getMultiObjectValueX (float value) {
		return value * ((float)Screen.width / Screen.height) / (REFERENCE_WIDTH / REFERENCE_HEIGHT);
	}
}
