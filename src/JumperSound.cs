/*
 * Exposes a static sound handle that Awake copies from the soundGO field rather than from this
 * instance, and plays each assigned clip at full volume and normal pitch.
 */
using UnityEngine;

public class JumperSound : MonoBehaviour {
	public AudioClip jump;
	public AudioClip bonus;
	public AudioClip coins;
	public AudioClip explosion;
	public static JumperSound sound;
	public JumperSound soundGO;

	void Awake ()
	{
		sound = soundGO;
	}
	public void Jump ()
	{
		NGUITools.PlaySound(jump, 1f,1f);
	}
	public void Bonus ()
	{
		NGUITools.PlaySound(bonus, 1f, 1f);
	}
	public void Coins ()
	{
		NGUITools.PlaySound(coins, 1f, 1f);
	}
	public void Explosion ()
	{
		NGUITools.PlaySound(explosion, 1f, 1f);
	}
}
