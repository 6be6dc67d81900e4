// Replacement for NGUI's UISlider, written from its callers: only the value the scripts read and set.
using UnityEngine;

/// <summary>A slider's position, 0 to 1; dragging it is the host's part.</summary>
public class UISlider : MonoBehaviour
{
	public float value;
}
