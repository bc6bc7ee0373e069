/*
 * After each frame's movement, places this object at the target's position plus a fixed offset.
 */
using UnityEngine;

public class FollowTargetTitle : MonoBehaviour
{
	public Transform target;
	public Vector3 offset = Vector3.zero;
	
	
	void LateUpdate()
	{
			transform.position = target.position + offset;
	}
}
