/*
 * Create puts the kitchen table prefab for the shared static random under Parent, unless one is
 * already held.
 */
using UnityEngine;

public class VisitorKitchenTable : MonoBehaviour {

	public static int random;

	public GameObject Parent;
	private GameObject Prefab;

	public int[] levelRequired;

	public void Create () {
		if (Prefab == null) {
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Kitchen/Table/Table_" + random) as GameObject);
		}
	}
}
