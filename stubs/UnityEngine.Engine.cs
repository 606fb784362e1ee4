// Stand-in for the Unity engine (UnityEngine): its loop (scenes by build index, Awake and the start-up
// OnApplicationPause(false), OnEnable, Start,
// Update, coroutines, LateUpdate and OnGUI each frame) and the engine services the scripts call
// (Time, Screen, Application, PlayerPrefs, Debug, GUI sliders and toggles, WWW, movies and the
// Android bridge). Not the engine: a plain replacement, run by a host such as example/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The engine's loop, as the host drives it: register the scenes, load one, then run frames.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		public static readonly List<string> exceptions = new List<string>();
		public static bool hasQuit;

		private static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static bool loading;
		private static int pendingLevel = -1;
		internal static bool quitRequested;
		internal static bool quitCancelled;

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float readyAt;
		}

		/// <summary>
		/// Forgets every scene, object and time, for a new run in the same process.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.DestroyTree();
			}
			objects.Clear();
			scenes.Clear();
			routines.Clear();
			log.Clear();
			exceptions.Clear();
			hasQuit = false;
			pendingLevel = -1;
			quitRequested = false;
			quitCancelled = false;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.timeSinceLevelLoad = 0;
			Time.frameCount = 0;
			Moga_Input.EndFrame();
		}

		public static void RegisterScene (int buildIndex, string name, Action build)
		{
			scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
		}

		internal static int SceneIndex (string name)
		{
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> scene in scenes)
			{
				if (scene.Value.Key == name)
				{
					return scene.Key;
				}
			}
			return -1;
		}

		internal static void RequestLevel (int buildIndex)
		{
			if (!scenes.ContainsKey(buildIndex))
			{
				Debug.Log("Level " + buildIndex + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingLevel = buildIndex;
		}

		/// <summary>
		/// Unloads the current scene and builds the one at buildIndex now; its scripts wake as the
		/// build ends.
		/// </summary>
		public static void LoadScene (int buildIndex)
		{
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray())
			{
				go.DestroyTree();
			}
			objects.Clear();
			routines.Clear();
			Application.loadedLevelName = scenes[buildIndex].Key;
			Time.timeSinceLevelLoad = 0;
			loading = true;
			try
			{
				scenes[buildIndex].Value();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component component in go.components.ToArray())
					{
						Wake(component as MonoBehaviour);
					}
				}
			}
		}

		/// <summary>
		/// One frame of step seconds, scaled by Time.timeScale. The input fed for it is seen during
		/// this frame only.
		/// </summary>
		public static void Frame (float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.frameCount++;
			quitRequested = false;
			quitCancelled = false;
			foreach (MonoBehaviour script in LiveScripts())
			{
				if (!script.started && IsLive(script))
				{
					script.started = true;
					SendMessage(script, "Start");
				}
			}
			Broadcast("Update");
			RunRoutines();
			Broadcast("LateUpdate");
			// OnGUI is sent once per frame here. Unity may call it several times per frame, once
			// for each GUI event such as layout and repaint.
			Broadcast("OnGUI");
			Moga_Input.EndFrame();
			if (quitRequested && !quitCancelled)
			{
				Quit();
			}
			else if (pendingLevel >= 0)
			{
				LoadScene(pendingLevel);
			}
		}

		/// <summary>
		/// Ends the run: the scripts hear OnApplicationQuit and the preferences are written.
		/// </summary>
		public static void Quit ()
		{
			Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
			hasQuit = true;
		}

		/// <summary>
		/// The host's word that the application goes to the background (true) or comes back.
		/// </summary>
		public static void ApplicationPause (bool paused)
		{
			Broadcast("OnApplicationPause", paused);
		}

		public static void Broadcast (string message, params object[] args)
		{
			foreach (MonoBehaviour script in LiveScripts())
			{
				if (IsLive(script) && (script.started || message.StartsWith("OnApplication")))
				{
					SendMessage(script, message, args);
				}
			}
		}

		/// <summary>
		/// Calls the named method at any access level, with the arguments or, where it takes none,
		/// without them. An exception in it is logged, as the engine does, and the loop goes on.
		/// </summary>
		public static void SendMessage (Component target, string message, params object[] args)
		{
			for (Type type = target.GetType(); type != null && type != typeof(Component); type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] parameters = method.GetParameters();
					if (method.Name != message || (parameters.Length != 0 && parameters.Length != args.Length))
					{
						continue;
					}
					try
					{
						object result = method.Invoke(target, parameters.Length == 0 ? null : args);
						if (result is IEnumerator && target is MonoBehaviour)
						{
							StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
						}
					}
					catch (TargetInvocationException e)
					{
						Exception inner = e.InnerException;
						string text = inner.GetType().Name + ": " + inner.Message + " in " + target.GetType().Name + "." + message;
						exceptions.Add(text + Environment.NewLine + inner.StackTrace);
						Debug.Log(text);
					}
					return;
				}
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			if (Advance(routine))
			{
				routines.Add(routine);
			}
			return new Coroutine();
		}

		private static void RunRoutines ()
		{
			foreach (Routine routine in routines.ToArray())
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(routine);
					continue;
				}
				object wait = routine.body.Current;
				// Any yield other than WaitForSeconds or WWW counts as ready at once. So a routine
				// started in this frame's Update with yield null resumes here in the same frame,
				// and one yielding a nested Coroutine goes on without it. Unity resumes yield null
				// on the next frame and waits for a nested coroutine to finish.
				bool ready = wait is WWW ? ((WWW)wait).isDone : Time.time >= routine.readyAt;
				if (ready && !Advance(routine))
				{
					routines.Remove(routine);
				}
			}
		}

		private static bool Advance (Routine routine)
		{
			bool more;
			try
			{
				more = routine.body.MoveNext();
			}
			catch (Exception e)
			{
				exceptions.Add(e.ToString());
				Debug.Log(e.GetType().Name + ": " + e.Message + " in a coroutine of " + routine.owner.GetType().Name);
				return false;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.readyAt = wait == null ? Time.time : Time.time + wait.seconds;
			return more;
		}

		internal static void ComponentAdded (Component component)
		{
			if (!loading && component.gameObject.activeInHierarchy)
			{
				Wake(component as MonoBehaviour);
			}
		}

		internal static void ActivationChanged (GameObject go, bool wasActive)
		{
			if (loading || go.activeInHierarchy == wasActive)
			{
				return;
			}
			foreach (MonoBehaviour script in ScriptsUnder(go))
			{
				if (go.activeInHierarchy)
				{
					Wake(script);
				}
				else if (script.enabled && script.awoken)
				{
					SendMessage(script, "OnDisable");
				}
			}
		}

		internal static void EnabledChanged (Behaviour behaviour)
		{
			MonoBehaviour script = behaviour as MonoBehaviour;
			if (loading || script == null || !script.gameObject.activeInHierarchy)
			{
				return;
			}
			if (script.enabled)
			{
				Wake(script);
			}
			else if (script.awoken)
			{
				SendMessage(script, "OnDisable");
			}
		}

		private static void Wake (MonoBehaviour script)
		{
			if (script == null)
			{
				return;
			}
			if (!script.awoken)
			{
				script.awoken = true;
				SendMessage(script, "Awake");
				SendMessage(script, "OnApplicationPause", false);
			}
			if (script.enabled && script.gameObject.activeInHierarchy)
			{
				SendMessage(script, "OnEnable");
			}
		}

		private static List<MonoBehaviour> ScriptsUnder (GameObject go)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (Component component in go.components)
			{
				if (component is MonoBehaviour)
				{
					found.Add((MonoBehaviour)component);
				}
			}
			foreach (Transform child in go.transform.children)
			{
				if (child.gameObject.activeSelf)
				{
					found.AddRange(ScriptsUnder(child.gameObject));
				}
			}
			return found;
		}

		private static List<MonoBehaviour> LiveScripts ()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component component in go.components)
				{
					if (component is MonoBehaviour)
					{
						found.Add((MonoBehaviour)component);
					}
				}
			}
			return found;
		}

		private static bool IsLive (MonoBehaviour script)
		{
			return script && script.enabled && script.gameObject.activeInHierarchy;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float timeSinceLevelLoad;
		public static int frameCount;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 960 by 540 here. Unity reports the device's real resolution.
		/// </summary>
		public static int width = 960;
		public static int height = 540;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// Unity gives a platform-specific writable folder. This stub uses a save folder under the
		/// process's current directory.
		/// </summary>
		public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");

		public static RuntimePlatform platform
		{
			// Always Android here, whatever the host runs on. Unity reports the actual platform.
			get { return RuntimePlatform.Android; }
		}

		public static void LoadLevel (int index)
		{
			Engine.RequestLevel(index);
		}

		public static void LoadLevel (string name)
		{
			Engine.RequestLevel(Engine.SceneIndex(name));
		}

		public static void Quit ()
		{
			Engine.quitRequested = true;
		}

		public static void CancelQuit ()
		{
			Engine.quitCancelled = true;
		}

		public static void OpenURL (string url)
		{
			// Only logged here. Unity opens the address in the system's browser.
			Debug.Log("OpenURL " + url);
		}
	}

	/// <summary>
	/// Integer preferences kept in one file under Application.persistentDataPath, read again
	/// whenever that path changes.
	/// </summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Only integers are kept, as key=value lines in one text file. Unity also stores floats
		/// and strings, and keeps them in platform storage such as Android's shared preferences.
		/// </summary>
		private static Dictionary<string, int> values = new Dictionary<string, int>();
		private static string loadedFrom;

		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				if (loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = new Dictionary<string, int>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int split = line.LastIndexOf('=');
							if (split > 0)
							{
								values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1), CultureInfo.InvariantCulture);
							}
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static int GetInt (string key)
		{
			return GetInt(key, 0);
		}

		public static void SetInt (string key, int value)
		{
			Values[key] = value;
		}

		public static void Save ()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> entry in Values)
			{
				lines.Add(entry.Key + "=" + entry.Value.ToString(CultureInfo.InvariantCulture));
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			// Messages go to Engine.log instead of Unity's console and log file. A null message is
			// stored as the text Null.
			Engine.log.Add(message == null ? "Null" : message.ToString());
		}
	}

	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle (string styleName)
		{
			if (!styles.ContainsKey(styleName))
			{
				GUIStyle style = new GUIStyle();
				style.name = styleName;
				styles[styleName] = style;
			}
			return styles[styleName];
		}
	}

	/// <summary>
	/// Immediate-mode controls in GUI coordinates (y down from the top of the screen), moved by the
	/// first touch of the frame.
	/// </summary>
	public static class GUI
	{
		private static bool TouchIn (Rect position, out Vector2 point, bool endedOnly)
		{
			point = new Vector2();
			if (Moga_Input.touchCount == 0)
			{
				return false;
			}
			Touch touch = Moga_Input.GetTouch(0);
			point = new Vector2(touch.position.x, Screen.height - touch.position.y);
			return position.Contains(point) && (!endedOnly || touch.phase == TouchPhase.Ended);
		}

		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			Vector2 point;
			if (TouchIn(position, out point, false))
			{
				// Nothing is drawn and the styles are ignored, unlike in Unity. A touch in the
				// rectangle sets the value in proportion to its offset: a touch at x 150, in a
				// rectangle from 100 that is 200 wide, over 0 to 10, gives 2.5.
				value = leftValue + (point.x - position.x) / position.width * (rightValue - leftValue);
			}
			return value;
		}

		public static float VerticalSlider (Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb)
		{
			Vector2 point;
			if (TouchIn(position, out point, false))
			{
				value = topValue + (point.y - position.y) / position.height * (bottomValue - topValue);
			}
			return value;
		}

		public static bool Toggle (Rect position, bool value, string text)
		{
			Vector2 point;
			// The toggle flips only on a touch that ends inside the rectangle, and nothing is
			// drawn. Unity also draws the toggle with its text.
			return TouchIn(position, out point, true) ? !value : value;
		}
	}

	public class YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A web request. This machine has no network, so each request ends on the next frame with the
	/// error a failed connection gives.
	/// </summary>
	public class WWW
	{
		public string url;
		private readonly int startFrame;

		public WWW (string url)
		{
			this.url = url;
			startFrame = Time.frameCount;
		}

		public bool isDone
		{
			get { return Time.frameCount > startFrame; }
		}

		public string error
		{
			get { return isDone ? "Couldn't resolve host " + url : null; }
		}
	}

	public enum iPhoneMovieControlMode
	{
		Full,
		Minimal,
		CancelOnTouch,
		Hidden
	}

	public enum iPhoneMovieScalingMode
	{
		None,
		AspectFit,
		AspectFill,
		Fill
	}

	public static class iPhoneUtils
	{
		public static void PlayMovie (string path, Color background, iPhoneMovieControlMode controlMode, iPhoneMovieScalingMode scalingMode)
		{
			// Only logged here. Unity plays the movie full screen.
			Debug.Log("PlayMovie " + path + " (" + controlMode + ", " + scalingMode + ")");
		}
	}

	/// <summary>
	/// The Android bridge, answering the Java classes the scripts name: the player's current
	/// activity, java.util.Locale (this machine's culture) and the push messaging manager, which
	/// hands on to the GCM stand-in.
	/// </summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		private readonly CultureInfo culture;

		public AndroidJavaObject (string className, params object[] args)
		{
			// The constructor arguments are ignored and no Java object is made. Unity creates the
			// object through JNI.
			this.className = className.Replace('/', '.');
		}

		private AndroidJavaObject (string className, CultureInfo culture) : this(className)
		{
			this.culture = culture;
		}

		public T Call<T> (string methodName, params object[] args)
		{
			if (className == "java.util.Locale" && methodName == "getDisplayLanguage")
			{
				CultureInfo language = culture;
				while (!language.IsNeutralCulture && !language.Equals(CultureInfo.InvariantCulture))
				{
					language = language.Parent;
				}
				return (T)(object)language.EnglishName;
			}
			throw new InvalidOperationException("No method " + methodName + " on " + className);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			if (className == "java.util.Locale" && methodName == "getDefault")
			{
				return (T)(object)new AndroidJavaObject(className, CultureInfo.CurrentCulture);
			}
			if (className == "com.example.unitynotification.GCMManager" && methodName == "initGCM")
			{
				GCM.Initialize();
				return (T)(object)GCM.Status();
			}
			throw new InvalidOperationException("No static method " + methodName + " on " + className);
		}

		public T GetStatic<T> (string fieldName)
		{
			if (className == "java.util.Locale" && fieldName == "US")
			{
				return (T)(object)new AndroidJavaObject(className, new CultureInfo("en-US"));
			}
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
			{
				return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
			}
			throw new InvalidOperationException("No static field " + fieldName + " on " + className);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base(className)
		{
		}
	}
}
