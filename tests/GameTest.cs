using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Heyzap;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new device with the network up, builds the example's scenes and reads what
/// the game logs.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Engine.Reset();
		AdsManager.isStarted = false;
		HeyzapAds.openAd = null;
		HeyzapAds.loadSeconds = 0.5f;
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected int Logged(string text)
	{
		return log.ToString().Split(text).Length - 1;
	}

	/// <summary>
	/// From the title into a run that drives straight for the given seconds.
	/// </summary>
	protected static void Drive(float seconds)
	{
		Scenes.Title();
		Scenes.Run(2);
		Scenes.Game();
		Scenes.Run(seconds);
	}

	protected static float[] ActiveRoads()
	{
		return UnityEngine.Object.FindObjectsOfType<BoxCollider>().Select(road => road.transform.position.z).OrderBy(z => z).ToArray();
	}
}
