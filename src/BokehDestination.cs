/*
 * Bokeh targets; BackgroundAndForeground is 3, the sum of the other two.
 */
using System;
using UnityEngine;

[Serializable]
public enum BokehDestination
{
	Background = 1,
	Foreground = 2,
	BackgroundAndForeground = 3
}
