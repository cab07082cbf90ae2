using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour {

	public Vector3 tilt = Vector3.zero;				// Caches a tilt vector for input so we don't need to allocate memory each frame
	
	public float speed;								// Amount of force to move the ball
	
	private float circ;								// Circumference of the ball
	
	void Start () {
		// The X extent is used as the radius. A zero extent makes circ zero, and the rotation step
		// divides by it.
		circ = Mathf.PI * 2.0f * GetComponent<Collider>().bounds.extents.x;	// Calculate circumference from the X extent of the volume bounds
		previousPosition = transform.position;
	}
	
	void Update() {

		// Get the accelerometer tilt
		tilt.x = -Input.acceleration.y;
		// Device axes are remapped: device y drives world -x, device x drives world z.
		tilt.z = Input.acceleration.x;

		// Add some physical force based on our tilt vector
		GetComponent<Rigidbody>().AddForce(tilt * speed * Time.deltaTime);                
	}
	
	// ------------------------
	// Roll the ball
	// ------------------------
	
	private Vector3 previousPosition;
	
	void LateUpdate() {
		Vector3 deltaPosition = transform.position - previousPosition;
		deltaPosition = new Vector3(deltaPosition.z, 0, -deltaPosition.x);
		// Each component is degrees turned for the distance moved. With extents.x 0.5, circ ≈
		// 3.1416, so a 0.1 step along x turns about -11.5° around z.
		transform.Rotate(deltaPosition / circ * 360, Space.World);
		previousPosition = transform.position;
	}
}
