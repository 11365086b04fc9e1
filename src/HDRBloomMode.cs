/*
 * Bloom HDR setting: automatic, forced on, or forced off.
 */
using System;
using UnityEngine;

[Serializable]
public enum HDRBloomMode
{
	Auto,
	On,
	Off
}
