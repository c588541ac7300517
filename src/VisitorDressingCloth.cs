/*
 * Sets the second material of the visitor's skin renderer to the cloth texture numbered by
 * randomCharacter, or to the Null texture when it is 0, then unloads assets no longer used.
 */
using UnityEngine;

public class VisitorDressingCloth : MonoBehaviour
{
	public static int	randomCharacter;

	public int[]		levelRequired;

	public void Create ()
	{
		if (randomCharacter != 0)
		{
			VisitorCharacterManager.characterManager.skin.materials[1].mainTexture = Resources.Load("Character/Cloth/Cloth" + randomCharacter, typeof(Texture2D)) as Texture2D;
		}
		else
		{
			VisitorCharacterManager.characterManager.skin.materials[1].mainTexture = Resources.Load("Character/Null", typeof(Texture2D)) as Texture2D;
		}
		Resources.UnloadUnusedAssets();
	}
}
