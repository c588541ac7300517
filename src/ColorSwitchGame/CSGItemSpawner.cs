/*
 * On Start, adds an instance of itemToSpawn as a child of this object, if one is assigned.
 */
using UnityEngine;

namespace ColorSwitchGame
{
	public class CSGItemSpawner : MonoBehaviour {
		public Transform itemToSpawn;
	void Start ()
	{
			if (itemToSpawn) {
					NGUITools.AddChild (this.gameObject, itemToSpawn.gameObject);
				}
			}
	}
}
