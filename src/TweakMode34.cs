using System;
using UnityEngine;

/// <summary>
/// Basic or complex tuning options for an effect.
/// </summary>
[Serializable]
public enum TweakMode34
{
	Basic,
	Complex
}
