/*
 * Asks a sum of two random numbers from 1 to maxNumber and writes the result on one random answer
 * label. Clicking the right label scores and asks a new sum; clicking any other label opens
 * LoaderGame's continue menu.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Asks sums: one answer button holds the result, the others hold different wrong values.
/// </summary>
public class MathGameManager : MonoBehaviour {
	public static MathGameManager gameManager;
	public MathGameManager gameManagerGO;
	public UILabel question;
	public UILabel[] answers;
	public int maxNumber = 10;
	private int result;

	void Awake ()
	{
		gameManager = gameManagerGO;
	}

	void Start ()
	{
		Question ();
	}

	void Question ()
	{
		int a = Random.Range (1, maxNumber + 1);
		int b = Random.Range (1, maxNumber + 1);
		result = a + b;
		question.text = a + " + " + b;

		int right = Random.Range (0, answers.Length);
		List<int> used = new List<int> ();
		used.Add (result);
		for (int i = 0; i < answers.Length; i++) {
			if (i == right) {
				answers [i].text = result.ToString ();
			} else {
				int wrong;
				// Each wrong value lies within 5 of the result, is never below 0, and differs from
				// the result and from the other wrong values. For 3 + 4, the wrong values come
				// from 2 to 12, skipping 7.
				do {
					wrong = result + Random.Range (-5, 6);
				} while (wrong < 0 || used.Contains (wrong));
				used.Add (wrong);
				answers [i].text = wrong.ToString ();
			}
		}
	}

	public void OnClicked (UILabel answer)
	{
		if (answer.text == result.ToString ()) {
			LoaderGame.loaderGame.Score ();
			Question ();
		} else {
			LoaderGame.loaderGame.ContinueMenu ();
		}
	}
}
