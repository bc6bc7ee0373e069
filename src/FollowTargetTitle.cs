using UnityEngine;

public class FollowTargetTitle : MonoBehaviour
{
	public Transform target;
	public Vector3 offset = new Vector3(0, 0, 0);
	
	
	/// <summary>
	/// Follows all three axes in LateUpdate, after the target moves.
	/// </summary>
	void LateUpdate()
	{
			transform.position = new Vector3(target.position.x, target.position.y, target.position.z) + offset;
	}
}
