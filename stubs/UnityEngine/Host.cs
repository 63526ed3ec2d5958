// For the host program alone (the example and the tests), never seen by the scripts: what the
// Unity player does around them, frame by frame.
namespace UnityEngine
{
	public static class Host
	{
		public static float step = 0.02f;
		public static bool quit;
		public static System.Action<string> loadScene;

		// Start once, then FixedUpdate with the physics step, Update, and the due Invokes and coroutines.
		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour)))
			{
				if (!b.started && Live(b))
				{
					b.started = true;
					b.Call("Start");
				}
			}
			if (Time.deltaTime > 0)
			{
				Broadcast("FixedUpdate");
				foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody))) body.Step(Time.deltaTime);
			}
			Broadcast("Update");
			MonoBehaviour.RunScheduled();
			Input.EndFrame();
		}

		public static void Broadcast(string method, params object[] args)
		{
			foreach (MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour)))
				if (b.started && Live(b)) b.Call(method, args);
		}

		static bool Live(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		public static void Key(string key, bool pressed) { Input.Set(key, pressed); }

		public static System.Collections.Generic.IDictionary<string, int> Prefs() { return PlayerPrefs.values; }
	}
}
