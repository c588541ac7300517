/*
 * On Start, sends sectionGap to the game controller as a ChangeGap message, and in the editor
 * draws a red gizmo line that far above the section.
 */
using UnityEngine;

namespace ColorSwitchGame
{
	public class CSGSection : MonoBehaviour
	{
		public float sectionGap = 5.0f;

		void Start ()
		{
				CSGGameController.CSGcontroller.SendMessage ("ChangeGap", sectionGap, SendMessageOptions.DontRequireReceiver);
		}

		void OnDrawGizmos() {
			Gizmos.color = Color.red;
			Gizmos.DrawLine (
				new Vector2 (-10, transform.position.y + sectionGap),
				new Vector2 (10, transform.position.y + sectionGap)
			);
		}
	}
}
