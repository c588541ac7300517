// Stand-in for the NGUI interface kit's UIButton: on the OnClick message it runs its handlers.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<Action> onClick = new List<Action>();

	void OnClick()
	{
		foreach (Action handler in onClick.ToArray())
			handler();
	}
}
