/*
 * Adds the elapsed time to the saved "Dirt_Time" total and sets the shared isDirt flag once it
 * exceeds 72000, never clearing it here; Bubble turns off each enabled bubble in the static array
 * Awake copies in, while LevelUp and Reward pass fixed amounts to other managers.
 */
using UnityEngine;

public class DirtManager : MonoBehaviour
{
	public static bool						isDirt = false;
	public static int						dirtCount;
	public static float						dirtTime;

	public TriggerBubbleBath[]				bubbleGO;
	public static TriggerBubbleBath[]		bubble;

	private void Awake ()
	{
		bubble = bubbleGO;
	}
	
	public void Bubble ()
	{
		for (int i = 0; i < bubble.Length; i++)
		{
			if (bubble[i].isEnable == true)
			{
				bubble[i].DisableBubbleFast();
			}
		}
	}
	
	public static void Init ()
	{
		PlayerPrefs.SetFloat("Dirt_Time", PlayerPrefs.GetFloat("Dirt_Time") + TimeCompare.timeDiff);
		dirtTime = PlayerPrefs.GetFloat("Dirt_Time");
		
		if (dirtTime > 72000)
		{
			isDirt = true;
		}
	}
	
	public static void LevelUp ()
	{
		LevelManager.addLevel = 20;
		LevelManager.BarLevel();
	}
	
	public static void Reward ()
	{
		Loader.coinsAdd = 5;
		Loader.CoinsImmediate();
	}
}
