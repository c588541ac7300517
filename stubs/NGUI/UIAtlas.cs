// Stand-in for the NGUI interface kit's UIAtlas: a sprite sheet that may point at another one (HD or SD).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;
	public Material spriteMaterial;
}
