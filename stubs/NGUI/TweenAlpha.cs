// Stand-in for the NGUI interface kit's TweenAlpha: fades the widget on its object to an alpha over time.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	float from;
	float to;
	float duration;
	float delay;
	float elapsed;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if (tween == null) tween = go.AddComponent<TweenAlpha>();
		UIWidget widget = go.GetComponent<UIWidget>();
		tween.from = widget != null ? widget.alpha : alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.delay = delay;
		tween.elapsed = 0;
		tween.enabled = true;
		if (duration <= 0 && delay <= 0) tween.Finish();
		return tween;
	}

	void Update()
	{
		// This stub uses scaled time, so it halts at timeScale 0, unlike NGUI tweens, which ignore
		// time scale by default.
		elapsed += Time.deltaTime;
		float time = elapsed - delay;
		if (time < 0) return;
		if (time >= duration)
		{
			Finish();
			return;
		}
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = from + (to - from) * time / duration;
	}

	void Finish()
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = to;
		enabled = false;
	}
}
