/*
 * Captures the screen with the player's name framed in, shows it in a preview and passes it to
 * sharing. A one-time share reward is tracked by the Facebook_Share key, where 0 means not yet
 * granted.
 */
using UnityEngine;
using System.Collections;

public class PhotoManager : MonoBehaviour {

	public UILabel username;
	public static Texture2D tex;
	public UITexture photo;
	public GameObject menu;
	public GameObject border;
	public GameObject menuPhoto;
	public static Transform container;
	public GameObject reward;

	void Awake () {
		if(PlayerPrefs.GetInt("Facebook_Share")== 0){
			NGUITools.SetActive(reward, true);
		}else{
			NGUITools.SetActive(reward, false);
		}
	}
	
	/// <summary>
	/// The menu is hidden and the border and name are shown before the capture, so the picture
	/// holds them and not the menu.
	/// </summary>
	public void Screehshot(){
		NGUITools.SetActive(menu, false);
		NGUITools.SetActive(border, true);
		username.text = PlayerPrefs.GetString("UserName");
		StartCoroutine(PostScreenshot());
	}

	IEnumerator PostScreenshot() {
		// ReadPixels has to run after the frame has been rendered, which is why the coroutine
		// waits for the end of the frame.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		// The previous capture is destroyed before a new texture replaces it in the shared static
		// field.
		NGUITools.Destroy(tex);
		tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		// The preview keeps the screen's proportions; for example, 1920 by 1080 gives about 1.78.
		photo.aspectRatio = (float)width/(float)height;
		photo.mainTexture = tex;
		NGUITools.SetActive(menu, true);
		NGUITools.SetActive(border, false);
		NGUITools.SetActive(menuPhoto, true);
	}

	public void Share(){
		UM_ShareUtility.ShareMedia("My Panda", string.Empty, tex);
	}

	/// <summary>
	/// Grants 5 diamonds once: hides the reward button, and sets a flag that keeps it hidden on the
	/// next Awake.
	/// </summary>
	public void ShareReward(){
		PlayerPrefs.SetInt("photographer",1);
		Sound.sound.Bonus();
		Loader.diamondsAdd = 5;
		Loader.DiamondsImmediate();
		PlayerPrefs.SetInt("Facebook_Share",1);
		NGUITools.SetActive(reward, false);
	}
}
