using UnityEngine;

[System.Serializable]
public class ObliqueNear : MonoBehaviour {

	// The plane through which we see our backwards world
	public Transform plane;
	
	/// <summary>
	/// Returns projection with its near plane moved onto clipPlane, given in camera space as
	/// (normal, distance).
	/// </summary>
	public Matrix4x4 CalculateObliqueMatrix (Matrix4x4 projection, Vector4 clipPlane) {

		// Oblique near-plane clipping: make the near plane coincide with the clip plane
		
		// Find the corner of the view frustum in the direction of the clipping plane
		Vector4 q = projection.inverse * new Vector4(
			Mathf.Sign(clipPlane.x),
			Mathf.Sign(clipPlane.y),
			1.0f,
			1.0f
		);
		
		// Calculate a suitably scaled clip space representation of the clip plane
		Vector4 c = clipPlane * (2.0F / (Vector4.Dot (clipPlane, q)));

		// Replace the third row of the matrix to generate our new perspective matrix
		projection[2] = c.x - projection[3];
		// The single-index accessor is column-major, so 2, 6, 10 and 14 are the third row and 3,
		// 7, 11 and 15 the fourth.
		projection[6] = c.y - projection[7];
		projection[10] = c.z - projection[11];
		projection[14] = c.w - projection[15];
		
		return projection;
	}
	
	void OnPreCull() {
		
		// Get the current camera projection matrix
		Matrix4x4 proj = GetComponent<Camera>().projectionMatrix;
		
		// Get the current worldToCamera matrix (view matrix)
		Matrix4x4 worldToCam = GetComponent<Camera>().worldToCameraMatrix;
		
		// Calculate the clipping plane's position relative to the camera
		Vector3 camspacepos = worldToCam.MultiplyPoint(plane.position);
		
		// Calculate the clipping plane's normal relative to the camera
		Vector3 camspacenormal = worldToCam.MultiplyVector(-Vector3.up);
		// Only the plane's position is used. The clipping normal is always world down, whatever
		// the plane object's rotation.
		camspacenormal.Normalize();
		
		// Pack the calculated values into a Vector4 for easy comparison
		Vector4 clipPlane = camspacenormal;
		// w = -dot(n, p) makes the point p lie exactly on the plane.
		clipPlane.w = -Vector3.Dot(camspacenormal, camspacepos);
		
		// Calculate oblique projection matrix
		GetComponent<Camera>().projectionMatrix = CalculateObliqueMatrix(proj, clipPlane);
	}

}
