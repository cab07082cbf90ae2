using UnityEngine;

public partial class swordcontrol : MonoBehaviour {
	public float minSwipeDistY = 0.1f;
	public float minSwipeDistX = 0.1f;
	public Vector2 startPos;

	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			switch (touch.phase) { 
				case TouchPhase.Began :
					/* this is a new touch */
					startPos = touch.position;
					break;

				case TouchPhase.Moved :
					/* The finger moved */
					minSwipeDistX=touch.position.x-startPos.x;
					minSwipeDistY=touch.position.y-startPos.y;
					break;
			}
		}
	}
}
