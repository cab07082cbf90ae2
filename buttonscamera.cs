/*
 * Each frame points the canvas at the object named Camera, looked up only while unassigned.
 */
using UnityEngine;

public class buttonscamera : MonoBehaviour {
	public Canvas canvas;
	public Camera camera12;

	void Start ()
	{
	}

	void Update ()
	{
		if (camera12 == null)
			camera12 = GameObject.Find ("Camera").GetComponent<Camera> ();
		canvas.worldCamera = camera12;
	}
}
