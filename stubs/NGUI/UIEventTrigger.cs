// Stand-in for the NGUI interface kit's UIEventTrigger: runs the handlers the scene gave it when
// the object is pressed and released.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	public List<Action> onPress = new List<Action>();
	public List<Action> onRelease = new List<Action>();

	void OnPress(bool pressed)
	{
		foreach (Action handler in pressed ? onPress : onRelease) handler();
	}
}
