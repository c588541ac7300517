using UnityEngine;

namespace ColorSwitchGame
{
	public class CSGGameController : MonoBehaviour
	{
		public static CSGGameController CSGcontroller;
		public CSGGameController CSGcontrollerGO;
		// The gap left before the next section; each section sends its own when it starts.
		public float sectionGap = 5.0f;

		void Awake ()
		{
			if (CSGcontrollerGO) {
				CSGcontroller = CSGcontrollerGO;
			} else {
				CSGcontroller = this;
			}
		}

		public void ChangeGap (float gap)
		{
			sectionGap = gap;
		}
	}
}
