using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour {

	// The transform to follow
	public Transform targetTransform;
	
	// Whether to also match the target's facing direction
	public bool faceForward = false;
	
	// Get a cached reference to the transform on object instantiation
	private Transform thisTransform;
	void Start () {
		// Cached once. targetTransform must be set before the first Update.
		thisTransform = transform;
	}
	
	void Update () {
		// Update the transform position to match the target every frame
		thisTransform.position = targetTransform.position;
		// Only position and, optionally, forward are copied. Scale is never matched.
		if (faceForward) thisTransform.forward = targetTransform.forward;
	}
	
}
