// The example's scenes: it does the engine's part that the editor's scene files would, building the
// title and the game scene in code; Run plays the frames as a player would, closing each ad after a
// second. The tests build their scenes here too.
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
using Assets.Scripts;
using System.Collections.Generic;

public static class Scenes
{
	/// <summary>
	/// The game scene's HUD and game-over labels, in the order built.
	/// </summary>
	public static List<Text> labels = new List<Text>();

	static int adOpenFrames;

	public static void Title()
	{
		Engine.LoadScene(() =>
		{
			new GameObject("AdsInit").AddComponent<AdsInit>();
			SoundManager sound = Audio("SoundManager").AddComponent<SoundManager>();
			sound.clipButton = new AudioClip("button");
			sound.clipCrash = new AudioClip("crash");
			sound.clipChaserAttack = new AudioClip("chaserAttack");
			Audio("MusicSoundManager").AddComponent<MusicSoundManager>().clipMusic = new AudioClip("music");
			new GameObject("GameServices").AddComponent<GameServices>();
			new GameObject("NumPlaysData").AddComponent<NumPlaysData>();
			new GameObject("AnalyticsIntegration").AddComponent<AnalyticsIntegration>();

			GameObject car = new GameObject("TitleCar");
			car.tag = "Player";
			car.AddComponent<CarControlTitle>();
			FollowTargetTitle follow = MainCamera().AddComponent<FollowTargetTitle>();
			follow.target = car.transform;
			follow.offset = new Vector3(0, 3, -8);
			new GameObject("RoadGeneratorTitle").AddComponent<RoadGeneratorTitle>().roadPrefabs = RoadPrefabs().ToArray();
			new GameObject("AdsTitle").AddComponent<AdsTitle>();
		});
	}

	public static void Game()
	{
		labels.Clear();
		Engine.LoadScene(() =>
		{
			GameObject camera = MainCamera();
			camera.transform.position = new Vector3(0, 3, 0);
			camera.AddComponent<FollowTarget>().offset = new Vector3(0, 0, -8);

			GameObject car = Audio("Car");
			car.tag = "Player";
			PlayerSoundManager sound = car.AddComponent<PlayerSoundManager>();
			sound.clipEngineSlow = new AudioClip("engineSlow");
			sound.clipEngineMedium = new AudioClip("engineMedium");
			sound.clipEngingeFast = new AudioClip("engineFast");
			sound.clipTurbo = new AudioClip("turbo");
			sound.lowSoundPitch = 0.8f;
			sound.highSoundPitch = 1.2f;
			car.AddComponent<CarControl>();

			new GameObject("RoadGenerator").AddComponent<RoadGenerator>().roadPrefabs = RoadPrefabs();
			new GameObject("GameController").AddComponent<GameController>();
			new GameObject("ScoreManager").AddComponent<ScoreManager>();

			UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
			ui.textScore = Label("Score");
			ui.textHighSpeedTime = Label("HighSpeedTime");
			ui.textCloseCallCombo = Label("CloseCallCombo");
			ui.textCloseCall = Label("CloseCall");
			ui.panelBrokenGlass = Panel("BrokenGlass");
			ui.panelGameOver = Panel("GameOverWindow");
			ui.panelRateUs = Panel("RateUsDialog");
			ui.textGameOverScore = Label("GameOverScore");
			ui.textGameOverDistance = Label("GameOverDistance");
			ui.textGameOverCloseCalls = Label("GameOverOvertakes");
			ui.textGameOverHighSpeedTime = Label("GameOverHighSpeedTime");
			ui.textDistanceCash = Label("DistanceCash");
			ui.textCloseCallCash = Label("OvertakesCash");
			ui.textSpeedCash = Label("SpeedCash");
			ui.textTotalCash = Label("TotalCash");
			ui.textCash = Label("Cash");
		});
	}

	/// <summary>
	/// Runs the frames for the given seconds; an ad that opens is closed after a second.
	/// </summary>
	public static void Run(float seconds)
	{
		for (int i = Mathf.RoundToInt(seconds / Time.deltaTime); i > 0; i--)
		{
			Engine.Frame();
			adOpenFrames = HeyzapAds.openAd == null ? 0 : adOpenFrames + 1;
			if (adOpenFrames * Time.deltaTime >= 1)
			{
				HeyzapAds.CloseAd();
			}
		}
	}

	/// <summary>
	/// Steers right off the road and plays on until the game-over window shows.
	/// </summary>
	public static void Crash()
	{
		Input.SetAxis("Horizontal", 1);
		for (int i = 0; i < 200 && !UIManager.instance.panelGameOver.activeSelf; i++)
		{
			Run(Time.deltaTime);
		}
		Input.SetAxis("Horizontal", 0);
	}

	static GameObject MainCamera()
	{
		GameObject camera = new GameObject("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static GameObject Audio(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>
	/// Three road blocks 100 long and 16 wide, kept inactive as prefabs are.
	/// </summary>
	static List<GameObject> RoadPrefabs()
	{
		List<GameObject> prefabs = new List<GameObject>();
		for (int i = 0; i < 3; i++)
		{
			GameObject road = Panel("RoadPrefab" + i);
			road.AddComponent<BoxCollider>().size = new Vector3(16, 1, 100);
			prefabs.Add(road);
		}
		return prefabs;
	}

	static GameObject Panel(string name)
	{
		GameObject panel = new GameObject(name);
		panel.SetActive(false);
		return panel;
	}

	static Text Label(string name)
	{
		Text label = new GameObject(name).AddComponent<Text>();
		labels.Add(label);
		return label;
	}
}
