/*
 * Handles one bubble patch in the bath: sponge contact raises it and adds to
 * DirtManager.dirtCount, and the running shower pops a raised bubble. Once more than 20 bubbles
 * have been raised while the character is dirty, the first shower contact cleans it, gives the
 * reward and a third of life, and leaves a level up that TriggerShower applies when the shower is
 * released.
 */
using UnityEngine;

public class TriggerBubbleBath : MonoBehaviour {

	public UISprite bubble;
	public Animation bubbleAnimation;
	private bool isRewarded;
	internal bool isEnable;
	public static int isLevelUp = 0;

	
	void OnTriggerEnter(Collider other) {
		
		if(other.name == "Collider - Sponge") {

			// Counts only the first touch until the bubble is disabled again.
			if (isEnable == false) {
				DirtManager.dirtCount++;
			}

			isEnable = true;
			
			if (Random.Range(0, 5) == 0) {
				Sound.sound.Bubble();
			}
				
			bubbleAnimation.Play("Bubble_Scale");
			// Restarts the 10 s timeout, so a bubble stays up while it is being rubbed.
			CancelInvoke();
			Invoke("DisableBubble", 10);
				
		}

		if (other.name == "Particle - Shower") {
			if (TriggerShower.isShower == true) {
				AnimationManager.animationManager.Shower();
			}
		}

		if (TutoManager.isTutoEnable == true) {

			if (DirtManager.isDirt == true) {
				if (DirtManager.dirtCount > 20) {
					NGUITools.SetActive(TutoManager.tuto.arrowShower, true);
					NGUITools.SetActive(TutoManager.tuto.arrowSponge, false);
				}
			}
			else if (DirtManager.isDirt == false || DirtManager.dirtCount > 20) {
				NGUITools.SetActive(TutoManager.tuto.arrowShower, false);
				NGUITools.SetActive(TutoManager.tuto.arrowSponge, false);
			}
		}
	}
	
	
	void OnTriggerStay(Collider other) {
		
		if(other.name == "Collider - Shower") {
							
			if(isEnable == true && TriggerShower.isShower == true) {
				// isDirt is cleared here, so only the first bubble that qualifies gives the
				// reward.
				if (DirtManager.dirtCount > 20 && isRewarded == false && DirtManager.isDirt == true) {				
					
					DirtManager.isDirt = false;
					
					DirtManager.Reward();
					isLevelUp = 1;
					isRewarded = true;
					
					if (!TutoManager.isTutoEnable) {
						Loader.rewardParticle.Play();	
						Sound.sound.Reward();
					}
					
					PlayerPrefs.SetFloat("Dirt_Time", 0);
		
					PlayerPrefs.SetInt("washPanda", (PlayerPrefs.GetInt("washPanda") + 1));

					CharacterManager.characterManager.DirtTexture();
					
					BarManager.addLife = 0.33333334f;
	
				}
				
				isEnable = false;
				CancelInvoke ();
				Invoke("DisableBubble", Random.Range(0f, 2f));

			}					
		}

	}

	public void DisableBubbleFast () {
		CancelInvoke();
		Invoke ("DisableBubble", Random.Range(0, 0.5f));
	}
		
	private void DisableBubble() {
		if (bubbleAnimation.gameObject.activeSelf == true) {
			bubbleAnimation.Play("Bubble_Disable");
			isEnable = false;
		}			
	}
	
	
}
