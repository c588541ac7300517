/*
 * Shows a teeth tool while it is being dragged and brings back the glass icon on release. It also
 * drives the vacuum sound for an item whose name contains Aspirateur.
 */
using UnityEngine;

public class TriggerTools : MonoBehaviour {

	public UISprite verreItem;
	public GameObject item;

	private bool wasDragging = false;

	void OnPress(bool pressed)
	{
		// A press that ends without a drag does nothing. On release after a drag, TeethClean plays
		// only when both chores are done, and TeethFinish plays otherwise.
		if (!pressed && wasDragging)
		{
			wasDragging = false;
			verreItem.enabled = true;
			NGUITools.SetActive(item, false);
			if(item.name.Contains("Aspirateur")){
				Sound.sound.VacuumStop();
			}
			if(!Teeth.isWashDirt && !Teeth.isBrushDirt){
				AnimationManager.animationManager.TeethClean();
			}else{
				AnimationManager.animationManager.TeethFinish();
			}
		}
	}

	void OnDrag(Vector2 delta)
	{
		wasDragging = true;
		verreItem.enabled = false;
		NGUITools.SetActive(item, true);
		if(item.name.Contains("Aspirateur")){
			Sound.sound.Vacuum();
		}
	}
}
