using UnityEngine;

public class FollowTarget : MonoBehaviour
{
	[HideInInspector]
	public Transform target;
	public bool isRagDoll;

	public bool isJumping;
	public Vector3 offset = Vector3.zero;
	
	
	/// <summary>
	/// LateUpdate runs after the car has moved this frame, which stops camera jitter.
	/// </summary>
	void LateUpdate()
	{
		if(!isRagDoll)
		{
			// Normal mode follows only Z, at the offset's z, and keeps the camera's own X and Y fixed.
			transform.position = new Vector3(transform.position.x, transform.position.y, target.position.z + offset.z);
		}else{
						   
			transform.position = target.position + offset;
						
		}
	}	
}
