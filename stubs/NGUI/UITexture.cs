// Stand-in for the NGUI interface kit's UITexture: a widget showing a whole texture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public float aspectRatio;
}
