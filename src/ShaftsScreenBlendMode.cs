using System;
using UnityEngine;

/// <summary>
/// Blend used when compositing sun shafts onto the screen.
/// </summary>
[Serializable]
public enum ShaftsScreenBlendMode
{
	Screen,
	Add
}
