// Stand-in for the NGUI interface kit's UIWidget: a drawn element with a colour and an alpha.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}
