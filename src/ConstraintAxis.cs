/*
 * Declares serializable enums for choosing an axis and for touch and camera control states.
 */
using UnityEngine;

[System.Serializable]
public enum ConstraintAxis {
	X, Y, Z
} 

[System.Serializable]
public enum ControlState {
	WaitingForFirstTouch, WaitingForSecondTouch, MovingCharacter, WaitingForMovement, ZoomingCamera, RotatingCamera, WaitingForNoFingers
} 
