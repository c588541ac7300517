/*
 * Create adds the hat prefab numbered by the static randomCharacter under parent, unless one is
 * already held.
 */
using UnityEngine;

public class VisitorDressingHat : MonoBehaviour
{
	public static int	randomCharacter;

	private GameObject	prefab;
	public GameObject	parent;

	public int[]		levelRequired;

	public void Create ()
	{
		if (prefab == null)
		{
			prefab = NGUITools.AddChild(parent, Resources.Load("Character/Hat/Hat" + randomCharacter) as GameObject);
		}
	}
}
