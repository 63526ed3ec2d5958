using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with empty prefs, the free Google Play build and unpaid
/// billing, and reads what the game logs.
/// </summary>
public abstract class SceneTest
{
	protected StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Console.SetOut(log);
		Host.loadScene = null;
		Application.LoadLevel("Empty");
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Host.quit = false;
		Globals.isAmazonVersion = false;
		Globals.isShowingBannerAd = false;
		ACPrefsManager.debug = false;
		GoogleIAB.answersPaid = false;
		AmazonIAP.answersPaid = false;
	}

	protected static GameObject Make(string name, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Host.Frame();
	}

	protected static void Click(Component button)
	{
		button.gameObject.SendMessage("OnClick");
		Frames(1);
	}

	protected string Log()
	{
		return log.ToString();
	}
}
