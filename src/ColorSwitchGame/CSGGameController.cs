/*
 * Publishes the controller in a static field on Awake and holds a section gap that ChangeGap
 * replaces.
 */
using UnityEngine;

namespace ColorSwitchGame
{
	public class CSGGameController : MonoBehaviour
	{
		public static CSGGameController CSGcontroller;
		public CSGGameController CSGcontrollerGO;
		public float sectionGap;

		void Awake ()
		{
			CSGcontroller = CSGcontrollerGO;
		}

		public void ChangeGap (float gap)
		{
			sectionGap = gap;
		}
	}
}
