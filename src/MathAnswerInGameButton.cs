/*
 * Forwards a click to the static game manager along with this button's answer label.
 */
using UnityEngine;

public class MathAnswerInGameButton : MonoBehaviour {
	public UILabel text;

	public void OnClicked() {
		MathGameManager.gameManager.OnClicked (text);
	}
}
