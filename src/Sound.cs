/*
 * Central sound player: Awake publishes the inspector-assigned component as the static
 * Sound.sound, which other scripts call by method. One-shot clips play through NGUITools.PlaySound
 * at volume and pitch 1. Vacuum and shower use their own AudioSources so they can be stopped.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	public static Sound sound;
	public Sound soundGO;
	public AudioSource vacuum, shower;
	public AudioClip bonus, brushTeeth, teethDirt, iapPurchase, iapCancel, wheelReward, wheel, level, levelBonus, babyOrGrow, specialOffer, reward;
	public AudioClip[] bubble;

	void Awake () {
		sound = soundGO;
	}
	
	public void Vacuum () {
		// This check keeps the vacuum sound from restarting when the method is called again while
		// it is already playing.
		if (!vacuum.isPlaying){
			vacuum.Play();
		}
	}

	public void VacuumStop () {
			vacuum.Stop();
	}

	public void Shower () {
			shower.Play();
	}
	
	public void ShowerStop () {
		shower.Stop();
	}

	public void Brush () {
		NGUITools.PlaySound(brushTeeth, 1f, 1f);
	}

	public void TeethDirt () {
		NGUITools.PlaySound(teethDirt, 1f, 1f);
	}
	
	public void Bubble(){
		// Random.Range with ints excludes the maximum, so 0 to 3 gives a one-in-four chance of a
		// sound, and the clip index is 0, 1 or 2.
		if(Random.Range(0,4) == 1){
			NGUITools.PlaySound(bubble[Random.Range(0,3)], 1f, 1f);
		}
	}
	
	public void SpecialOffer () {
		NGUITools.PlaySound(specialOffer, 1f, 1f);
	}

	public void Level () {
		NGUITools.PlaySound(level, 1f, 1f);
	}

	public void LevelBonus () {
		NGUITools.PlaySound(levelBonus, 1f, 1f);
	}

	public void Bonus () {
		NGUITools.PlaySound(bonus, 1f, 1f);
	}

	public void IAPPurchase () {
		NGUITools.PlaySound(iapPurchase, 1f, 1f);
	}

	public void IAPCancel () {
		NGUITools.PlaySound(iapCancel, 1f, 1f);
	}

	public void WheelReward () {
		NGUITools.PlaySound(wheelReward, 1f, 1f);
	}

	public void Reward () {
		NGUITools.PlaySound(reward, 1f, 1f);
	}

	public void Wheel () {
		NGUITools.PlaySound(wheel, 1f, 1f);
	}

	public void BabyOrGrow () {
		NGUITools.PlaySound(babyOrGrow, 1f, 1f);
	}
}
