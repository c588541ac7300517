/*
 * Create adds the bathroom wall prefab numbered by the static random under Parent, unless this
 * object already holds one.
 */
using UnityEngine;

public class VisitorBathroomWall : MonoBehaviour {

	public static int random;

	public GameObject Parent;
	private GameObject Prefab;

	public int[] levelRequired;

	public void Create () {
		if (Prefab == null) {
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Bathroom/Wall/Wall_" + random) as GameObject);
		}
	}
}
