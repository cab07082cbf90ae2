// Stand-in for Unity's UI: images, texts and buttons that are only shown or hidden. Not Unity.
using System;

namespace UnityEngine.UI {
	public class Image : Behaviour {
		float fill = 1;
		public float fillAmount {
			get => fill;
			set => fill = Math.Clamp (value, 0, 1);
		}
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour { }
}
