using UnityEngine;

/// <summary>
/// The stickers album. Its progress is the saved count of stickers won.
/// </summary>
public class Album : MonoBehaviour {

	public static Album stickers;
	public Album stickersGO;
	public UILabel progressLabel;

	void Awake () {
		stickers = stickersGO;
	}

	/// <summary>
	/// A visitor's sticker is only flagged, so it is added when the album opens.
	/// </summary>
	public void Open () {
		if (PlayerPrefs.GetInt("Stickers_Won") == 1) {
			PlayerPrefs.SetInt("Stickers_Won", 0);
			GiveSticker();
		}
		progressLabel.text = PlayerPrefs.GetInt("Stickers_Progress").ToString();
	}

	public void GiveSticker () {
		PlayerPrefs.SetInt("Stickers_Progress", PlayerPrefs.GetInt("Stickers_Progress") + 1);
	}
}
