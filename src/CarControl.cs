using UnityEngine;

/// <summary>
/// The player's car: speeds up forward and steers by the horizontal axis while the run plays, choosing
/// the engine sound by the speed bands the score is counted by; stops at game over.
/// </summary>
public class CarControl : MonoBehaviour
{
	public static CarControl instance;

	/// <summary>
	/// Units per second; times 3.6 gives km/h.
	/// </summary>
	[HideInInspector]
	public Vector3 speed;

	public float acceleration = 2.0f;
	public float maxSpeed = 63.0f;
	public float steerSpeed = 10.0f;

	float mediumSpeed = 50.0f / 3.6f;
	float highSpeed = 100.0f / 3.6f;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (GameController.instance.gameState != GameController.GameState.Playing)
		{
			speed = Vector3.zero;
			return;
		}

		float lastSpeed = speed.z;
		speed = new Vector3(Input.GetAxis("Horizontal") * steerSpeed, 0, Mathf.Min(speed.z + acceleration * Time.deltaTime, maxSpeed));
		transform.position += speed * Time.deltaTime;

		if (speed.z < mediumSpeed)
		{
			PlayerSoundManager.instance.UpdateToLowSpeed();
		}
		else if (speed.z < highSpeed)
		{
			PlayerSoundManager.instance.UpdateToMediumSpeed();
		}
		else
		{
			// The turbo sounds once, on reaching high speed.
			if (lastSpeed < highSpeed)
			{
				PlayerSoundManager.instance.PlayClipTurbo();
			}
			PlayerSoundManager.instance.UpdateToHighSpeed();
		}
	}
}
