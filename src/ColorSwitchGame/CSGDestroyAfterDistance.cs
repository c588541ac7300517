/*
 * Every checkTime seconds, starting checkTime seconds after Start, destroys this object once its
 * 2D distance from the main camera exceeds destroyAfterDistance.
 */
using UnityEngine;

namespace ColorSwitchGame
{
	public class CSGDestroyAfterDistance : MonoBehaviour
	{
		public float destroyAfterDistance = 10.0f;
		public float checkTime = 5.0f;

		void Start ()
		{
			InvokeRepeating ("CheckDistance", checkTime, checkTime);
		}

		void CheckDistance() {
			if (Vector2.Distance (Camera.main.transform.position, transform.position) > destroyAfterDistance) {
				Destroy (this.gameObject);
			}
		}
	}
}
