using UnityEngine;

/// <summary>
/// Strings for the feedback mail and the link to the game's store page.
/// </summary>
public static class AGameUtils {
	public const string PACKAGE_ID = "com.ralmedex.sniper.mission.impossible";
	public static string EMAIL_SUBJECT = "Feedback";
	public static string EMAIL_VERSION = "1.0";
	public static string EMAIL_ID = "feedback address not known";

	public static void rateUsLink () {
		Application.OpenURL("market://details?id=" + PACKAGE_ID);
	}
}
