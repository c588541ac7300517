/*
 * Removes teeth dirt by contact. Touching a dirt sprite plays its animation, and one second later
 * the sprite is hidden and the remaining dirt is counted, granting the wash reward once when none
 * is left.
 */
using UnityEngine;

public class TriggerWash : MonoBehaviour {
	
	private bool isRewarded = false;
	private int dirtCount = 0;
	private Animation otherAnimation;
	
	void OnTriggerEnter(Collider other) {

		if(other.name == "Sprite - Dirt"){
			otherAnimation = other.GetComponent<Animation>();
			otherAnimation.Play();
			// Only one removal is pending at a time. otherAnimation holds the most recently
			// touched dirt, so that sprite is the one hidden.
			if(!IsInvoking("RemoveDirt")){
				Invoke("RemoveDirt", 1);
			}
		}
	}
	

	void OnTriggerExit(Collider other) {
		
		if(other.name == "Sprite - Dirt"){
			otherAnimation = other.GetComponent<Animation>();
			otherAnimation.Stop();
		}
		
	}

	void RemoveDirt () {
		NGUITools.SetActive(otherAnimation.gameObject, false);


		if(!isRewarded){
			dirtCount = 0;
			
			for (int i = 0; i < Teeth.dirt.Length; i ++){
				if(Teeth.dirt[i].activeSelf){
					// Plays one dirt sound for each remaining object, so with three left, three
					// sounds start together.
					dirtCount ++;
					Sound.sound.TeethDirt();
				}
			}
		}

		if(!isRewarded && Teeth.isWashDirt && dirtCount == 0){
			Teeth.isWashDirt = false;

			Teeth.isLevelUp ++;
			Teeth.Reward();

			isRewarded = true;
			Loader.rewardParticle.Play();
			Sound.sound.Reward();
			
			PlayerPrefs.SetFloat("TeethWashDirt_Time", 0);

			if(!Teeth.isBrushDirt){
				AnimationManager.animationManager.TeethClean();
			}

			BarManager.addLife = 20f/60f;

			PlayerPrefs.SetInt("teethWash", PlayerPrefs.GetInt("teethWash") + 1);
		}
	}
}
