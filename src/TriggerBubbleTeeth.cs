/*
 * Counts brush contacts with teeth bubbles while brushing is due, and grants the brushing reward
 * once enough contacts have been counted.
 */
using UnityEngine;

public class TriggerBubbleTeeth : MonoBehaviour {

	public UISprite bubble;
	public Animation bubbleAnimation;
	
	private bool isRewarded = false;

	private bool isEnable = false;

	void OnTriggerEnter(Collider other) {
		if(other.name == "Collider - Brosse" && Teeth.isBrushDirt){
			// The static count is shared by all bubbles. A bubble adds to it only while it is not
			// already showing, and DisableBubble makes it countable again.
			if(!isEnable){
				Teeth.dirtCount ++;
			}

			// The reward fires on the 41st counted touch, at most once per bubble component. The
			// life gain of 20/60 is about 0.33.
			if(Teeth.dirtCount > 40 && !isRewarded && Teeth.isBrushDirt){
				Teeth.isBrushDirt = false;

				Teeth.isLevelUp ++;
				Teeth.Reward();

				isRewarded = true;
				Loader.rewardParticle.Play();
				Sound.sound.Reward();

				CharacterManager.characterManager.DirtTexture();

				BarManager.addLife = 20f/60f;
				if(!Teeth.isWashDirt){
					AnimationManager.animationManager.TeethClean();
				}

				PlayerPrefs.SetFloat("TeethBrushDirt_Time", 0);
				PlayerPrefs.SetInt("teethWash", PlayerPrefs.GetInt("teethWash") + 1);
			}

			Sound.sound.Brush();
			isEnable = true;
			bubbleAnimation.Play("Bubble_Scale");
			CancelInvoke();
			Invoke("DisableBubble", Random.Range(0f,5f));
		}
	}

	void DisableBubble () {
		if(bubbleAnimation.gameObject.activeSelf){
			bubbleAnimation.Play("Bubble_Disable");
			isEnable = false;
		}else{
			isEnable = true;
		}
	}
}
