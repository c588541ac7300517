// Stand-in for the NGUI interface kit's UIProgressBar: a bar filled from 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float current = 1;

	public float value
	{
		get { return current; }
		set { current = Mathf.Clamp(value, 0f, 1f); }
	}
}
