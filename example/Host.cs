/*
 * Runs the game headless, one text command at a time. The constructor sets the save folder,
 * registers the scenes and loads build index 0. Run splits a line into words and has Command turn
 * it into fed input or state changes, each input followed by one or more fixed-length engine
 * frames. It then drains the engine's shared log into its reply, ahead of anything Print wrote.
 * Errors from bad or missing arguments become "error:" lines rather than ending the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The engine's part: registers the game's scenes, loads build index 0 and runs the commands of
/// shared/DESIGN.md, each answering with the log lines its frames produced.
/// </summary>
public class Host
{
	/// <summary>
	/// Every frame advances by this fixed time. For example, "wait 1" becomes Math.Round(1 /
	/// (1/30)) = 30 frames.
	/// </summary>
	public const float Step = 1f / 30f;
	private readonly StringBuilder output = new StringBuilder();

	public Host (string dataPath)
	{
		Engine.Reset();
		Application.persistentDataPath = dataPath;
		Scenes.Register();
		// Register has to run before this call, because it is what binds build index 0 to the main
		// menu builder.
		Engine.LoadScene(0);
	}

	public bool HasQuit
	{
		get { return Engine.hasQuit; }
	}

	/// <summary>
	/// Runs one command line and returns what it printed.
	/// </summary>
	public string Run (string line)
	{
		output.Clear();
		// A blank line gives no words, so no command runs but the log is still returned; Program
		// relies on this with Run("") to print what the first scene load logged.
		string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Once the game has quit, every command is ignored.
		if (words.Length > 0 && !Engine.hasQuit)
		{
			try
			{
				Command(words);
			}
			catch (TargetInvocationException e)
			{
				// Only Stats's reflective Invoke wraps exceptions this way; the inner exception is
				// kept in Engine.exceptions and its message is printed. Exception types not listed
				// in either catch propagate to the caller.
				Engine.exceptions.Add(e.InnerException.ToString());
				Print("error: " + e.InnerException.Message);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is MissingMemberException || e is InvalidCastException)
			{
				Print("error: " + e.Message);
			}
		}
		// The log is taken after the command has run, so it includes what that command's frames
		// logged.
		TakeLog();
		return output.ToString();
	}

	private void Command (string[] words)
	{
		switch (words[0])
		{
		case "tap":
			// Tap is two frames, Began then Ended, at the centre of the named element.
			Vector2 point = Locate(words[1]);
			Touch(TouchPhase.Began, point);
			Touch(TouchPhase.Ended, point);
			break;
		case "touch":
			// Coordinates are screen fractions: "touch 0.5 0.25" on an 800x600 screen touches
			// (400, 150).
			Vector2 at = new Vector2(Number(words[1]) * Screen.width, Number(words[2]) * Screen.height);
			Touch(TouchPhase.Began, at);
			Touch(TouchPhase.Ended, at);
			break;
		case "hold":
			Vector2 held = Locate(words[1]);
			// Each of the n frames gets only a Stationary phase; no Began or Ended is sent.
			for (int i = 0; i < int.Parse(words[2]); i++)
			{
				Touch(TouchPhase.Stationary, held);
			}
			break;
		case "drag":
			// Six frames in all. With dx = 100 the finger starts at the screen centre, moves to
			// +25, +50, +75 and +100 pixels, then ends at +100.
			float dx = Number(words[1]);
			Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
			Touch(TouchPhase.Began, start);
			for (int i = 1; i <= 4; i++)
			{
				Touch(TouchPhase.Moved, new Vector2(start.x + dx * i / 4f, start.y));
			}
			Touch(TouchPhase.Ended, new Vector2(start.x + dx, start.y));
			break;
		case "key":
			// The key is down for one frame and up for the next.
			Moga_Input.FeedKeyDown(words[1]);
			Engine.Frame(Step);
			Moga_Input.FeedKeyUp(words[1]);
			Engine.Frame(Step);
			break;
		case "axis":
			// The value is fed again before each of the n frames.
			for (int i = 0; i < int.Parse(words[3]); i++)
			{
				Moga_Input.FeedAxis(words[1], Number(words[2]));
				Engine.Frame(Step);
			}
			break;
		case "tilt":
			// No frame runs here, so the tilt takes effect on the next frame another command runs.
			Moga_Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
			break;
		case "wait":
			Frames((int)Math.Round(Number(words[1]) / Step));
			break;
		case "frames":
			Frames(int.Parse(words[1]));
			break;
		case "stats":
			Stats(words);
			break;
		case "pause":
			// Pausing runs no frame; resuming runs one frame after unpausing.
			Engine.ApplicationPause(true);
			break;
		case "resume":
			Engine.ApplicationPause(false);
			Engine.Frame(Step);
			break;
		case "quit":
			Engine.Quit();
			break;
		case "load":
			int index;
			// Accepts a build index or a scene name; an unknown name gives -1 from Scenes.Index,
			// which is passed on as it is.
			Engine.LoadScene(int.TryParse(words[1], out index) ? index : Scenes.Index(words[1]));
			break;
		case "show":
			Show();
			break;
		default:
			Print("error: unknown command " + words[0]);
			break;
		}
	}

	private void Frames (int count)
	{
		// Stops early if a frame sets hasQuit.
		for (int i = 0; i < count && !Engine.hasQuit; i++)
		{
			Engine.Frame(Step);
		}
	}

	private void Touch (TouchPhase phase, Vector2 point)
	{
		Moga_Input.FeedTouch(phase, point);
		Engine.Frame(Step);
	}

	/// <summary>
	/// The screen centre of the visible GUI element, or else of the collider, named name.
	/// </summary>
	public static Vector2 Locate (string name)
	{
		// GUI elements are searched first, so an enabled GUI element wins over a collider with the
		// same name.
		foreach (GUIElement element in UnityEngine.Object.FindObjectsOfType<GUIElement>())
		{
			if (element.name == name && element.enabled)
			{
				Rect rect = element.GetScreenRect();
				return new Vector2(rect.x + rect.width / 2f, rect.y + rect.height / 2f);
			}
		}
		foreach (Collider collider in UnityEngine.Object.FindObjectsOfType<Collider>())
		{
			if (collider.name == name)
			{
				foreach (Camera camera in UnityEngine.Object.FindObjectsOfType<Camera>())
				{
					if (camera.enabled)
					{
						// The collider's centre is projected by the first enabled camera found; a
						// collider with no enabled camera is passed over.
						return camera.WorldToScreenPoint(collider.transform.position + collider.center);
					}
				}
			}
		}
		throw new ArgumentException("nothing visible is named " + name);
	}

	private void Stats (string[] words)
	{
		GameStatistics stats = GameStatistics.GetInstance("Example");
		// "name=value" sets a public field, converted with the invariant culture. Anything else
		// names a public instance method, with the following words as its arguments in order. Enum
		// arguments are parsed by name; too few words gives IndexOutOfRangeException, which prints
		// as an error.
		string[] assignment = words[1].Split('=');
		if (assignment.Length == 2)
		{
			FieldInfo field = typeof(GameStatistics).GetField(assignment[0]);
			if (field == null)
			{
				throw new MissingMemberException("no field " + assignment[0]);
			}
			field.SetValue(stats, Convert.ChangeType(assignment[1], field.FieldType, CultureInfo.InvariantCulture));
			return;
		}
		MethodInfo method = typeof(GameStatistics).GetMethod(words[1], BindingFlags.Instance | BindingFlags.Public);
		if (method == null)
		{
			throw new MissingMemberException("no method " + words[1]);
		}
		ParameterInfo[] parameters = method.GetParameters();
		object[] args = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
		{
			args[i] = parameters[i].ParameterType.IsEnum ? Enum.Parse(parameters[i].ParameterType, words[i + 2]) : Convert.ChangeType(words[i + 2], parameters[i].ParameterType, CultureInfo.InvariantCulture);
		}
		object result = method.Invoke(stats, args);
		// Void methods return null, so they print nothing.
		if (result != null)
		{
			Print(words[1] + ": " + result);
		}
	}

	private void Show ()
	{
		// Lists the scene, then for each active object its enabled camera, texture (or "none") and
		// text, in Engine.objects order.
		Print("scene " + Application.loadedLevelName);
		foreach (GameObject go in Engine.objects)
		{
			if (!go.activeInHierarchy)
			{
				continue;
			}
			Camera camera = go.GetComponent<Camera>();
			GUITexture texture = go.GetComponent<GUITexture>();
			GUIText text = go.GetComponent<GUIText>();
			if (camera != null && camera.enabled)
			{
				Print("camera " + go.name);
			}
			if (texture != null && texture.enabled)
			{
				Print("texture " + go.name + " " + (texture.texture == null ? "none" : texture.texture.name));
			}
			if (text != null && text.enabled)
			{
				Print("text " + go.name + ": " + text.text);
			}
		}
	}

	private void TakeLog ()
	{
		// The log is copied and then cleared, so each line is reported by exactly one Run.
		List<string> lines = new List<string>(Engine.log);
		Engine.log.Clear();
		StringBuilder logged = new StringBuilder();
		foreach (string line in lines)
		{
			logged.Append("log: ").Append(line).Append('\n');
		}
		// Inserting at 0 puts the log lines before the command's own printed lines.
		output.Insert(0, logged.ToString());
	}

	private void Print (string line)
	{
		output.Append(line).Append('\n');
	}

	private static float Number (string word)
	{
		// The invariant culture makes "0.5" parse the same on any system locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
