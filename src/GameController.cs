using UnityEngine;

/// <summary>
/// The state of the run: it starts in Playing, and a crash sets GameOver.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController instance;

	public enum GameState
	{
		Playing,
		GameOver
	}

	[HideInInspector]
	public GameState gameState = GameState.Playing;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// FollowTarget's target is hidden from the inspector, so the game camera is handed the car here.
		Camera.main.GetComponent<FollowTarget>().target = GameObject.FindGameObjectWithTag("Player").transform;
	}
}
