/*
 * Lists the movement states a character can be in.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public enum CharacterState
{
	Idle,
	Walking,
	Trotting,
	Running,
	Jumping
}
