/*
 * Drives the bedroom lamp and the potion offer panel from shared bar state. The lamp follows the
 * sleep flag, CheckEnergy opens or closes the panel around an energy level of 0.5, and EatPotions
 * closes the panel and refills energy.
 */
using UnityEngine;

public class Lamp : MonoBehaviour {
	public Animation potionVideoAnimation;
	public GameObject lamp;
	public static bool isPotionFree = true;

	/// <summary>
	/// Shows the lamp only while BarManager reports sleeping, so it should be called after that
	/// flag changes.
	/// </summary>
	public void LampOnOff(){
		if(!BarManager.isSleeping){
			NGUITools.SetActive(lamp, false);
		}else{
			NGUITools.SetActive(lamp, true);
		}
	}

	public void EatPotions () {
		ActiveAnimation.Play(potionVideoAnimation,"Room_Potions", AnimationOrTween.Direction.Reverse,AnimationOrTween.EnableCondition.DoNothing, AnimationOrTween.DisableCondition.DisableAfterReverse);

		BarManager.addEnergy = 1f;
		CharacterManager.bar.BarEnergy();
		AnimationManager.animationManager.Potions();
		Loader.DiamondsImmediate();
	}

	public void CheckEnergy () {
		if(!TutoManager.isTutoEnable){

			// At 0.5 or below, the panel opens only when potions are free and it is not already
			// shown; above that, an open panel plays in reverse and is then disabled. For example,
			// 0.5 opens it and 0.51 closes it.
			if(BarManager.energyNow <= 0.5f){
				if(isPotionFree){
					if(!potionVideoAnimation.gameObject.activeSelf){
						ActiveAnimation.Play(potionVideoAnimation,"Room_Potions", AnimationOrTween.Direction.Forward,AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);
					}
				}
			}else{
				
				if(potionVideoAnimation.gameObject.activeSelf){
					ActiveAnimation.Play(potionVideoAnimation,"Room_Potions", AnimationOrTween.Direction.Reverse,AnimationOrTween.EnableCondition.DoNothing, AnimationOrTween.DisableCondition.DisableAfterReverse);
				}
			}
		}
	}
}
