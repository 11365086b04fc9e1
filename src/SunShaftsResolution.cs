using System;
using UnityEngine;

/// <summary>
/// Resolution at which sun shafts are computed.
/// </summary>
[Serializable]
public enum SunShaftsResolution
{
	Low,
	Normal,
	High
}
