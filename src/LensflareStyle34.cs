/*
 * Lists the lens flare styles: ghosting, anamorphic, or both combined.
 */
using System;
using UnityEngine;

[Serializable]
public enum LensflareStyle34
{
	Ghosting,
	Anamorphic,
	Combined
}
