using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code as their scene files would hold them: build index 0 the main
/// menu, 1 to 10 the campaign missions, 11 the challenge mode (level 0) and 12 survival (level 13).
/// </summary>
public static partial class Scenes
{
	private static readonly string[] names = { "MainMenu", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10", "ChallengeMode", "SurvivalMode" };
	private static Dictionary<string, object> named;
	private static int places;

	public static void Register ()
	{
		Engine.RegisterScene(0, names[0], MainMenu);
		for (int index = 1; index < names.Length; index++)
		{
			int level = index == 11 ? 0 : (index == 12 ? 13 : index);
			Engine.RegisterScene(index, names[index], () => Mission(level));
		}
	}

	public static int Index (string name)
	{
		return Array.IndexOf(names, name);
	}

	private static void Begin ()
	{
		named = new Dictionary<string, object>();
		places = 0;
	}

	/// <summary>
	/// Gives every GUI element a place of its own, off the visible screen, so no two hit boxes
	/// overlap and none lies under a slider or a 3D model.
	/// </summary>
	private static void End ()
	{
		foreach (GameObject go in Engine.objects)
		{
			if (go.GetComponent<GUIElement>() != null)
			{
				places++;
				go.transform.localPosition = new Vector3(2 * places, 0.2f, 0);
			}
		}
	}

	private static T Add<T> (string objectName) where T : Component
	{
		return Get<GameObject>(objectName).AddComponent<T>();
	}

	/// <summary>
	/// The scene's one object of that name: a plain object, an object with the component, or an
	/// asset.
	/// </summary>
	private static T Get<T> (string name) where T : class
	{
		return (T)Get(typeof(T), name);
	}

	private static object Get (Type type, string name)
	{
		object found;
		if (!named.TryGetValue(name, out found))
		{
			found = typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject) ? (object)new GameObject(name) : Activator.CreateInstance(type);
			((UnityEngine.Object)found).name = name;
			named[name] = found;
		}
		GameObject go = found as GameObject;
		if (go != null && typeof(Component).IsAssignableFrom(type))
		{
			return go.GetComponent(type) ?? go.AddComponent(type);
		}
		return found;
	}

	private static T[] Assets<T> (string prefix, int count) where T : UnityEngine.Object
	{
		T[] assets = new T[count];
		for (int i = 0; i < count; i++)
		{
			assets[i] = Get<T>(prefix + i);
		}
		return assets;
	}

	private static GameObject Hidden (GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Gives each unset public field of the script a blank object named after the field.
	/// </summary>
	private static void Fill (MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			if (field.GetValue(script) == null && typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
			{
				field.SetValue(script, Get(field.FieldType, field.Name));
			}
		}
	}
}
