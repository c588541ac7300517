/*
 * Create adds the kitchen fridge prefab numbered by the static random under Parent, unless this
 * object already holds one.
 */
using UnityEngine;

public class VisitorKitchenFridge : MonoBehaviour {

	public static int random;

	public GameObject Parent;
	private GameObject Prefab;

	public int[] levelRequired;

	public void Create () {
		if (Prefab == null) {
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Kitchen/Fridge/Fridge_" + random) as GameObject);
		}
	}
}
