/*
 * Create adds the living left prefab numbered by the static random under Parent, unless this
 * object already holds one.
 */
using UnityEngine;

public class VisitorLivingLeft : MonoBehaviour {

	public static int random;

	public GameObject Parent;
	private GameObject Prefab;

	public int[] levelRequired;

	public void Create () {
		if (Prefab == null) {
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Living/Left/Left_" + random) as GameObject);
		}
	}
}
