using UnityEngine;

/// <summary>
/// The pet's voice.
/// </summary>
public class VoiceManager : MonoBehaviour {

	public static VoiceManager voice;
	public VoiceManager voiceGO;
	public AudioSource birth, caresse;
	public AudioClip babyOrGrow, eat, foot, full, head, hip, hungry, isSleeping, potion, showerEnd, sleep, sleepEntry, teeth, wakeUp;

	void Awake () {
		voice = voiceGO;
	}

	/// <summary>
	/// The birth loop plays until the gift is opened.
	/// </summary>
	public void Birth () {
		birth.Play();
	}

	public void BirthIdleStop () {
		birth.Stop();
	}

	/// <summary>
	/// Stroking and showering call it on each contact, so the loop starts only if it is not already
	/// playing.
	/// </summary>
	public void Caresse () {
		if (!caresse.isPlaying){
			caresse.Play();
		}
	}

	public void CaresseStop () {
		caresse.Stop();
	}

	/// <summary>
	/// The shower plays the caresse loop, which ends with it.
	/// </summary>
	public void ShowerEnd () {
		caresse.Stop();
		NGUITools.PlaySound(showerEnd, 1f, 1f);
	}

	public void BabyOrGrow () {
		NGUITools.PlaySound(babyOrGrow, 1f, 1f);
	}

	public void Eat () {
		NGUITools.PlaySound(eat, 1f, 1f);
	}

	public void Foot () {
		NGUITools.PlaySound(foot, 1f, 1f);
	}

	public void Full () {
		NGUITools.PlaySound(full, 1f, 1f);
	}

	public void Head () {
		NGUITools.PlaySound(head, 1f, 1f);
	}

	public void Hip () {
		NGUITools.PlaySound(hip, 1f, 1f);
	}

	public void Hungry () {
		NGUITools.PlaySound(hungry, 1f, 1f);
	}

	public void IsSleeping () {
		NGUITools.PlaySound(isSleeping, 1f, 1f);
	}

	public void Potion () {
		NGUITools.PlaySound(potion, 1f, 1f);
	}

	public void Sleep () {
		NGUITools.PlaySound(sleep, 1f, 1f);
	}

	public void SleepEntry () {
		NGUITools.PlaySound(sleepEntry, 1f, 1f);
	}

	public void Teeth () {
		NGUITools.PlaySound(teeth, 1f, 1f);
	}

	public void WakeUp () {
		NGUITools.PlaySound(wakeUp, 1f, 1f);
	}
}
