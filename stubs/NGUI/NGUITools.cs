// Stand-in for the NGUI interface kit's NGUITools: showing, adding and removing objects, and playing sounds.
using UnityEngine;

public static class NGUITools
{
	static AudioSource soundSource;

	public static void SetActive(GameObject go, bool state)
	{
		if (go) go.SetActive(state);
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		Transform parentTransform = parent ? parent.transform : null;
		if (prefab) return prefab.Copy(parentTransform);
		GameObject go = new GameObject("GameObject");
		go.transform.SetParent(parentTransform);
		return go;
	}

	public static void Destroy(Object obj)
	{
		if (obj) Object.Destroy(obj);
	}

	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (clip == null || AudioListener.pause) return null;
		if (soundSource == null)
			soundSource = new GameObject("NGUITools Sound", true).AddComponent<AudioSource>();
		// This stub ignores pitch, while NGUI sets it on the source before playing.
		soundSource.PlayOneShot(clip, volume);
		return soundSource;
	}
}
