using System;
using System.IO;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the example on a fresh data folder, with the stand-ins' device state cleared. It
/// fails the test if any script threw.
/// </summary>
public sealed class Session : IDisposable
{
	public readonly string DataPath;
	public readonly Host Host;

	public Session ()
	{
		GameStatistics.DestroyInstance();
		FB.Logout();
		GCM.Unregister();
		PlayGamesPlatform.Instance.SignOut();
		IABAndroid.SetPaidForTests(false);
		DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Host = new Host(DataPath);
	}

	public GameStatistics Stats
	{
		get { return GameStatistics.GetInstance("Test"); }
	}

	/// <summary>
	/// Runs the commands and returns all they printed.
	/// </summary>
	public string Run (params string[] commands)
	{
		StringBuilder output = new StringBuilder();
		foreach (string command in commands)
		{
			output.Append(Host.Run(command));
		}
		return output.ToString();
	}

	public void Dispose ()
	{
		GameStatistics.DestroyInstance();
		if (Directory.Exists(DataPath))
		{
			Directory.Delete(DataPath, true);
		}
		Assert.Empty(Engine.exceptions);
	}
}
