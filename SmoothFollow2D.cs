using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour {
	
	// The target we are following
	public Transform target;

	// The time interval to follow at
	public float smoothTime = 0.3f;

	// The velocity of the damping
	private Vector2 velocity;
	
	// The transform to animate
	private Transform thisTransform;

	void Start () {
		thisTransform = transform;
	}
	
	void Update () {
		// Damp towards the target using SmoothDamp
		Vector3 position = thisTransform.position;
		// velocity must persist between frames for SmoothDamp. z is never changed, so the follower
		// keeps its own depth.
		position.x = Mathf.SmoothDamp( thisTransform.position.x, target.position.x, ref velocity.x, smoothTime );
		position.y = Mathf.SmoothDamp( thisTransform.position.y, target.position.y, ref velocity.y, smoothTime );
		thisTransform.position = position;
	}
}
