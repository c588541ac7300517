/*
 * A static isDead flag, readable without any player instance.
 */
using UnityEngine;

namespace ColorSwitchGame
{
	public class CSGPlayer : MonoBehaviour
	{
		public static bool isDead;
	}
}
