/*
 * Create adds the room wall prefab chosen by the static random under Parent, unless one is already
 * held.
 */
using UnityEngine;

public class VisitorRoomWall : MonoBehaviour {

	public static int random;

	public GameObject Parent;
	private GameObject Prefab;

	public int[] levelRequired;

	public void Create () {
		if (Prefab == null) {
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Room/Wall/Wall_" + random) as GameObject);
		}
	}
}
