/*
 * Runs the shower while pressed and stops it on release; the static isShower lets the bubbles
 * check whether it is running.
 */
using UnityEngine;

public class TriggerShower : MonoBehaviour {
	
	public ParticleSystem showerParticle;
	public Collider showerCollider;
	public static bool isShower;
	public static bool wasDragging = false;


	
	void OnPress(bool pressed) {
		
		if (pressed == false) {
			wasDragging = false;
			showerCollider.enabled = false;
			Sound.sound.ShowerStop();
			showerParticle.Stop();	
			isShower = false;

			// Release applies the level up that a bubble left after cleaning.
			if (TriggerBubbleBath.isLevelUp == 1) {
				TriggerBubbleBath.isLevelUp = 0;
				DirtManager.LevelUp();
			}
			
		}
		
		else {
			showerCollider.enabled = true;
			Sound.sound.Shower();
			showerParticle.Play();
			isShower = true;

			if (TutoManager.isTutoEnable == true) {
				if (DirtManager.dirtCount > 20) {
					TutoManager.tuto.OpenRoom();
					NGUITools.SetActive(TutoManager.tuto.arrowShower, false);
				}
			}
		}
	}
	
	void OnDrag (Vector2 delta) {
		wasDragging = true;		
	}
	
}
