// Stand-ins for the Flurry analytics and Etcetera (review prompt, alerts) plug-ins: they log what
// they are asked to do; no service is reached.
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool includeLocation, bool enableTestAds)
	{
		Debug.Log("FlurryAndroid: session started");
	}
}

public static class EtceteraAndroid
{
	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore)
	{
		Debug.Log("EtceteraAndroid: review prompt after " + launchesUntilPrompt + " launches: " + title);
	}

	public static void showAlert(string title, string message, string positiveButton)
	{
		Debug.Log("EtceteraAndroid: alert " + title + ": " + message + " [" + positiveButton + "]");
	}
}
