/*
 * Lists the edge detection methods, built on depth, normals or luminance.
 */
using System;
using UnityEngine;

[Serializable]
public enum EdgeDetectMode
{
	TriangleDepthNormals,
	RobertsCrossDepthNormals,
	SobelDepth,
	SobelDepthThin,
	TriangleLuminance
}
