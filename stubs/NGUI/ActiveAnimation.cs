// Stand-in for the NGUI interface kit's ActiveAnimation: plays a clip in a direction, showing the
// object first and hiding it once the clip has ended, as asked.
using AnimationOrTween;
using UnityEngine;

public class ActiveAnimation : MonoBehaviour
{
	Direction lastDirection = Direction.Toggle;
	DisableCondition disableCondition;
	bool waiting;
	int playFrame;

	public static ActiveAnimation Play(Animation anim, Direction playDirection)
	{
		return Play(anim, null, playDirection, EnableCondition.DoNothing, DisableCondition.DoNotDisable);
	}

	public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection)
	{
		return Play(anim, clipName, playDirection, EnableCondition.DoNothing, DisableCondition.DoNotDisable);
	}

	public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		GameObject go = anim.gameObject;
		if (!go.activeInHierarchy)
		{
			if (enableBeforePlay != EnableCondition.EnableThenPlay) return null;
			NGUITools.SetActive(go, true);
		}
		ActiveAnimation active = go.GetComponent<ActiveAnimation>();
		if (active == null) active = go.AddComponent<ActiveAnimation>();
		if (playDirection == Direction.Toggle)
			playDirection = active.lastDirection == Direction.Forward ? Direction.Reverse : Direction.Forward;
		active.lastDirection = playDirection;
		active.disableCondition = disableCondition;
		active.waiting = true;
		active.playFrame = Time.frameCount;
		// In this stub the clip always plays forward, whatever the direction, unlike NGUI, which
		// runs it backward for Reverse; here the direction only decides the hide-after check.
		if (string.IsNullOrEmpty(clipName)) anim.Play();
		else anim.Play(clipName);
		return active;
	}

	void Update()
	{
		if (!waiting || Time.frameCount == playFrame) return;
		Animation anim = GetComponent<Animation>();
		if (anim != null && anim.isPlaying) return;
		waiting = false;
		if ((disableCondition == DisableCondition.DisableAfterForward && lastDirection == Direction.Forward)
			|| (disableCondition == DisableCondition.DisableAfterReverse && lastDirection == Direction.Reverse))
			NGUITools.SetActive(gameObject, false);
	}
}
