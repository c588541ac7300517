/*
 * Handles dragging food onto the character: during a drag it enables the food container, disables
 * the animation collider and hides the tutorial food arrow, and a release after a drag undoes all
 * three and ends the excited animation.
 */
using UnityEngine;

public class DragEat : MonoBehaviour
{
	bool wasDragging;
	
	void OnPress (bool pressed)
	{
        if (pressed == false && wasDragging == true)
		{
			
			AnimationManager.animationManager.foodContainer.enabled = false;
			AnimationManager.animationManager.ExcitingEnd();
			AnimationManager.animationManager.EnableAnimationCollider();
			wasDragging = false;
			if (TutoManager.isTutoEnable == true)
			{
				NGUITools.SetActive(TutoManager.tuto.arrowFood, true);
			}
        } 
    } 

    void OnDrag (Vector2 delta)
    {	
		AnimationManager.animationManager.foodContainer.enabled = true;
		if (BarManager.foodNow < 1)
		{
			AnimationManager.animationManager.Exciting();
		}
		AnimationManager.animationManager.DisableAnimationCollider();
		wasDragging = true;
		if (TutoManager.isTutoEnable == true)
		{
			NGUITools.SetActive(TutoManager.tuto.arrowFood, false);
		}
	}
}
