/*
 * Tracks sponge drags and, in the tutorial, hides the sponge arrow during a drag, then shows it
 * again after the drag only when neither the room arrow nor the shower arrow is up.
 */
using UnityEngine;

public class TriggerSponge : MonoBehaviour {
	
	public DirtManager dirt;
	private bool wasDragging;
	
	void OnPress (bool pressed) {
		
		// A release without a preceding drag is ignored.
		if (pressed == false && wasDragging == true)
		{
			wasDragging = false;

			if (TutoManager.isTutoEnable == true) {

				if (TutoManager.tuto.arrowRoom.activeSelf == false) {		
					if (TutoManager.tuto.arrowShower.activeSelf == false) {		
						NGUITools.SetActive(TutoManager.tuto.arrowSponge, true);
					}
					else {
						NGUITools.SetActive(TutoManager.tuto.arrowSponge, false);						
					}
				}
				else {
					NGUITools.SetActive(TutoManager.tuto.arrowSponge, false);
				}
			}

		}
	}
	
	
	void OnDrag (Vector2 delta)
	{					
		
		
		wasDragging = true;

		if (TutoManager.isTutoEnable == true) {
			
			
			if (TutoManager.tuto.arrowRoom.activeSelf == false) {		
				if (TutoManager.tuto.arrowShower.activeSelf == false) {		

					NGUITools.SetActive(TutoManager.tuto.arrowSponge, false);
				}
				else {
					NGUITools.SetActive(TutoManager.tuto.arrowSponge, false);						
				}
			}
			else {
				NGUITools.SetActive(TutoManager.tuto.arrowSponge, false);
				
			}
		}


	}
	
	

	
}
