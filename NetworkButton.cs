using UnityEngine;

/// <summary>
/// Button target that loads the arena scene.
/// </summary>
public class NetworkButton : MonoBehaviour {


	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Play ()
	{
		// Scene must be named "Arena" in the build settings.
		Application.LoadLevel ("Arena");
	}
}
