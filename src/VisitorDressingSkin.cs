/*
 * Puts the skin texture numbered by randomCharacter on the first material of the visitor's skin
 * renderer, then frees unused assets.
 */
using UnityEngine;

public class VisitorDressingSkin : MonoBehaviour
{
	public static int	randomCharacter;

	public int[]		levelRequired;

	public void Create ()
	{
		VisitorCharacterManager.characterManager.skin.materials[0].mainTexture = Resources.Load("Character/Skin/Skin" + randomCharacter, typeof(Texture2D)) as Texture2D;
		Resources.UnloadUnusedAssets();
	}
}
