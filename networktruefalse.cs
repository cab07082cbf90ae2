/*
 * Sets the static network flag on Start; playernetwork and playersettings read it.
 */
using UnityEngine;

[System.Serializable]
public class networktruefalse : MonoBehaviour
{
	[System.NonSerialized] public static  bool network;

	// Use this for initialization
	public virtual void Start ()
	{
		network = true;
	}
}
