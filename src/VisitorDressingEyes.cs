/*
 * Puts the eyes texture numbered by the static randomCharacter on the visitor's eyes material,
 * then frees unused assets.
 */
using UnityEngine;

public class VisitorDressingEyes : MonoBehaviour
{
	public static int	randomCharacter;

	public int[]		levelRequired;

	public void Create ()
	{
		VisitorCharacterManager.characterManager.eyes.materials[0].mainTexture = Resources.Load("Character/Eyes/Eyes" + randomCharacter, typeof(Texture2D)) as Texture2D;
		Resources.UnloadUnusedAssets();
	}
}
