/*
 * Lists seven touch-control states, numbered 0 to 6 in declaration order.
 */
using UnityEngine;

[System.Serializable]
public enum ControlState : int {
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers,
}
