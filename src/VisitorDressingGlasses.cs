/*
 * Create adds the glasses prefab numbered by the static randomCharacter under parent, unless this
 * object already holds one.
 */
using UnityEngine;

public class VisitorDressingGlasses : MonoBehaviour
{
	public static int	randomCharacter;

	private GameObject	prefab;
	public GameObject	parent;

	public int[]		levelRequired;

	public void Create ()
	{
		if (prefab == null)
		{
			prefab = NGUITools.AddChild(parent, Resources.Load("Character/Glass/Glass" + randomCharacter) as GameObject);
		}
	}
}
