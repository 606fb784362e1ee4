// Stand-in for the MOGA controller plug-in (Moga_Input, Moga_ControllerManager): a device, not rebuilt.
// Moga_Input is the one input the scripts read (touches, keys, axes and tilt); the host feeds it for
// the coming frame, and the engine's loop clears what was fed when the frame ends.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Moga_Input
{
	private static readonly List<Touch> touches = new List<Touch>();
	private static readonly HashSet<string> keysDown = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	private static readonly HashSet<string> keysHeld = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	private static readonly HashSet<string> keysUp = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	public static Vector3 acceleration = new Vector3(0, 0, -1);

	public static int touchCount
	{
		get { return touches.Count; }
	}

	public static Touch GetTouch (int index)
	{
		return touches[index];
	}

	public static bool GetKey (string name)
	{
		return keysHeld.Contains(name);
	}

	public static bool GetKey (KeyCode key)
	{
		return GetKey(key.ToString());
	}

	public static bool GetKeyDown (string name)
	{
		return keysDown.Contains(name);
	}

	public static bool GetKeyDown (KeyCode key)
	{
		return GetKeyDown(key.ToString());
	}

	public static bool GetKeyUp (string name)
	{
		return keysUp.Contains(name);
	}

	public static bool GetKeyUp (KeyCode key)
	{
		return GetKeyUp(key.ToString());
	}

	public static float GetAxis (string name)
	{
		float value;
		return axes.TryGetValue(name, out value) ? value : 0f;
	}

	public static void RegisterMogaController ()
	{
	}

	// The host's side: what the coming frame sees.

	public static void FeedTouch (TouchPhase phase, Vector2 position)
	{
		Touch touch = new Touch();
		touch.fingerId = touches.Count;
		touch.phase = phase;
		touch.position = position;
		touches.Add(touch);
	}

	public static void FeedKeyDown (string name)
	{
		keysDown.Add(name);
		keysHeld.Add(name);
	}

	public static void FeedKeyUp (string name)
	{
		keysUp.Add(name);
	}

	public static void FeedAxis (string name, float value)
	{
		axes[name] = value;
	}

	public static void EndFrame ()
	{
		touches.Clear();
		keysDown.Clear();
		keysHeld.Clear();
		keysUp.Clear();
		axes.Clear();
	}
}

public class Moga_ControllerManager : MonoBehaviour
{
	public KeyCode p1ButtonA = KeyCode.Joystick1Button0;
	public KeyCode p1ButtonB = KeyCode.Joystick1Button1;
	public KeyCode p1ButtonX = KeyCode.Joystick1Button2;
	public KeyCode p1ButtonY = KeyCode.Joystick1Button3;
	public KeyCode p1ButtonL1 = KeyCode.Joystick1Button4;
	public KeyCode p1ButtonR1 = KeyCode.Joystick1Button5;
	public string p1AxisL2 = "L2";
	public string p1AxisR2 = "R2";
}
