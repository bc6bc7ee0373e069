using UnityEngine;

/// <summary>
/// The title screen's car, driving forward by itself at a constant speed.
/// </summary>
public class CarControlTitle : MonoBehaviour
{
	public float speed = 20.0f;

	void Update()
	{
		transform.position += new Vector3(0, 0, speed * Time.deltaTime);
	}
}
