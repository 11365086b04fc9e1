// Stand-in for the NGUI widget library: only the slider value and the label text the scripts set.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}
