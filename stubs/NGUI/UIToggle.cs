// Stand-in for the NGUI interface kit's UIToggle: an on/off check box.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool value;
}
