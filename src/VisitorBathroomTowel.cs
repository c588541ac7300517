/*
 * Create adds the bathroom towel prefab chosen by the shared static random under Parent, unless
 * one is already held.
 */
using UnityEngine;

public class VisitorBathroomTowel : MonoBehaviour {

	public static int random;

	public GameObject Parent;
	private GameObject Prefab;

	public int[] levelRequired;

	public void Create () {
		if (Prefab == null) {
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Bathroom/Towel/Towel_" + random) as GameObject);
		}
	}
}
