using UnityEngine;
using System;
[System.Serializable]

public class startlogo : MonoBehaviour
{
	public int time = DateTime.Now.Second;

	// Use this for initialization
	public virtual void Start ()
	{
		time = 0;      
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{

		time = time + 1;
		// Counts frames, not seconds: at 60 fps, 170 frames is about 2.8 seconds.
		if (time >= 170)
			Application.LoadLevel ("City");
	}
}
