/*
 * Plays the continue-timer or game-over clip once at full volume; other scripts reach it through
 * the static sound.
 */
using UnityEngine;

public class SoundGame : MonoBehaviour {
	public AudioClip continueTimer;
	public AudioClip gameOver;
	public static SoundGame sound;
	public SoundGame soundGO;

	void Awake ()
	{
		sound = soundGO;
	}
	public void ContinueTimer ()
	{
		NGUITools.PlaySound(continueTimer, 1f, 1f);
	}
	public void GameOver ()
	{
		NGUITools.PlaySound(gameOver, 1f, 1f);
	}
}
