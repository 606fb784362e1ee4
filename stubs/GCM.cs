// Stand-in for the Google Cloud Messaging plug-in (GCM): a push messaging service, not rebuilt.
// Register records the registration and answers through the registered callback with an id made
// from the sender ids and the application name; ShowToast logs.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GCM
{
	private static bool initialized;
	private static string registrationId;
	private static Action<string> errorCallback;
	private static Action<Dictionary<string, object>> messageCallback;
	private static Action<string> registeredCallback;
	private static Action<string> unregisteredCallback;
	private static Action<int> deleteMessagesCallback;

	public static void Initialize ()
	{
		initialized = true;
	}

	public static bool IsRegistered ()
	{
		return registrationId != null;
	}

	public static void Register (string[] senderIds, string appName)
	{
		if (!initialized)
		{
			if (errorCallback != null)
			{
				errorCallback("not initialized");
			}
			return;
		}
		// In this stub the id is built locally from the sender ids and app name, whereas the real
		// service issues it from its servers; the stored message and delete-messages callbacks are
		// never called here.
		registrationId = "APA91-" + string.Join("-", senderIds) + "-" + appName.Replace(' ', '_').ToLowerInvariant();
		if (registeredCallback != null)
		{
			registeredCallback(registrationId);
		}
	}

	public static void Unregister ()
	{
		string oldId = registrationId;
		registrationId = null;
		if (oldId != null && unregisteredCallback != null)
		{
			unregisteredCallback(oldId);
		}
	}

	public static string GetRegistrationId ()
	{
		Debug.Log("GCM registration id " + registrationId);
		return registrationId;
	}

	public static string Status ()
	{
		return registrationId != null ? "GCM registered" : (initialized ? "GCM initialized" : "GCM off");
	}

	public static void SetErrorCallback (Action<string> callback)
	{
		errorCallback = callback;
	}

	public static void SetMessageCallback (Action<Dictionary<string, object>> callback)
	{
		messageCallback = callback;
	}

	public static void SetRegisteredCallback (Action<string> callback)
	{
		registeredCallback = callback;
	}

	public static void SetUnregisteredCallback (Action<string> callback)
	{
		unregisteredCallback = callback;
	}

	public static void SetDeleteMessagesCallback (Action<int> callback)
	{
		deleteMessagesCallback = callback;
	}

	public static void ShowToast (string message)
	{
		Debug.Log("Toast " + message);
	}
}
