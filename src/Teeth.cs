/*
 * Tracks two teeth chores, brushing and washing, by adding elapsed time to stored timers. Init
 * sets a chore's flag once its timer passes 36000, and for washing it scatters dirt sprites. The
 * trigger scripts clear these flags and raise isLevelUp, which teethExit turns into level
 * progress.
 */
using UnityEngine;

public class Teeth : MonoBehaviour {

	public GameObject[] dirtGO;
	public static GameObject[] dirt = null;
	public static int random;
	public static float brushDirtTime;
	public static float washDirtTime;
	public static int dirtCount;
	public static bool isWashDirt;
	public static bool isBrushDirt;
	public static int isLevelUp;
		
	void Awake () {
		dirt = dirtGO;
	}

	public static void Init (){
		// The stored total grows on each call; for example, 30000 plus 7000 gives 37000, which
		// sets the flag.
		PlayerPrefs.SetFloat("TeethBrushDirt_Time", PlayerPrefs.GetFloat("TeethBrushDirt_Time") + TimeCompare.timeDiff);
		brushDirtTime = PlayerPrefs.GetFloat("TeethBrushDirt_Time");
		
		if(brushDirtTime > 36000){
			isBrushDirt = true;
		}
		
		
		PlayerPrefs.SetFloat("TeethWashDirt_Time", PlayerPrefs.GetFloat("TeethWashDirt_Time") + TimeCompare.timeDiff);
		washDirtTime = PlayerPrefs.GetFloat("TeethWashDirt_Time");
		
		if(washDirtTime > 36000){
			isWashDirt = true;
			
			for (int i = 0; i < dirt.Length; i ++){
				// Random.Range(0,2) returns 0 or 1, so each dirt object has an even chance to
				// appear.
				random = Random.Range(0,2);
				if(random == 1){
					NGUITools.SetActive(dirt[i], true);
				}
			}
		}else{
			for (int i = 0; i < dirt.Length; i ++){
				NGUITools.SetActive(dirt[i], false);
			}
		}
	}
	
	public void teethExit(){
		LevelUp();
	}

	void LevelUp(){
		// Gives 30 level points per completed chore, so both chores give 60; the counter then
		// resets to 0.
		LevelManager.addLevel = 30 * isLevelUp;
		LevelManager.BarLevel();
		isLevelUp = 0;
	}

	public static void Reward(){
		Loader.coinsAdd = 5;
		Loader.CoinsImmediate();
	}
}
