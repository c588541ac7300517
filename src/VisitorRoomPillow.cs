/*
 * Create puts the pillow prefab for the shared static random under Parent, unless one is already
 * held.
 */
using UnityEngine;

public class VisitorRoomPillow : MonoBehaviour {

	public static int random;

	public GameObject Parent;
	private GameObject Prefab;

	public int[] levelRequired;

	public void Create () {
		if (Prefab == null) {
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Room/Pillow/Pillow_" + random) as GameObject);
		}
	}
}
