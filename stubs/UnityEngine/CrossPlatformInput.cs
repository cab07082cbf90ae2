// Stand-in for the Standard Assets' cross-platform input: the host sets the axes. Not Unity.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static float GetAxis (string name) => axes.TryGetValue (name, out float value) ? value : 0;
		public static void SetAxis (string name, float value) => axes [name] = value;
	}

	public class Joystick : UnityEngine.MonoBehaviour { }
}
