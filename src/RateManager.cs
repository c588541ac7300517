/*
 * Shows the rating prompt panel and passes on the player's answer. Awake copies the inspector
 * Animation into a static field so that other code can call the static RatePrompt. RateGood,
 * RateNo and RateLater report the choice to the UniRate object by message, while RateBad opens a
 * feedback mail.
 */
using UnityEngine;

public class RateManager : MonoBehaviour {

	public Animation rateGO;
	public static Animation rate = null;

	void Awake () {
		rate = rateGO;
	}
	
	public void Rate(){
		RatePrompt();
	}

	public static void RatePrompt(){
		if(UniRate.Instance.ShouldPromptForRating())
		{
			// The panel opens only on levels divisible by 3 or 5: levels 3, 5, 6, 9, 10 and 15
			// qualify, while 7 and 8 do not.
			if(LevelManager.currentLevel % 3 == 0 || LevelManager.currentLevel % 5 == 0){
				ActiveAnimation.Play(RateManager.rate, "Screen_Visibility", AnimationOrTween.Direction.Reverse, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);
			}
		}
	}

	
	public void RateBad(){
		// The mail's question is chosen by comparing the device language name; any language not
		// listed gets the English text.
		if(Application.systemLanguage.ToString() == "French"){
			UM_ShareUtility.SendMail("Voulez vous nous dire pourquoi ?",string.Empty,"feedback@studio.example");
		}else if(Application.systemLanguage.ToString() == "English"){
			UM_ShareUtility.SendMail("Want to tell us why ?",string.Empty,"feedback@studio.example");
		}else if(Application.systemLanguage.ToString() == "German"){
			UM_ShareUtility.SendMail("Möchten Sie uns sagen, warum ?",string.Empty,"feedback@studio.example");
		}else if(Application.systemLanguage.ToString() == "Portuguese"){
			UM_ShareUtility.SendMail("Quer nos dizer por quê ?",string.Empty,"feedback@studio.example");
		}else if(Application.systemLanguage.ToString() == "Spanish"){
			UM_ShareUtility.SendMail("¿ Quieres decirnos por qué ?",string.Empty,"feedback@studio.example");
		}else if(Application.systemLanguage.ToString() == "Indonesian"){
			UM_ShareUtility.SendMail("Apakah Anda memberitahu kami mengapa ?",string.Empty,"feedback@studio.example");
		}else if(Application.systemLanguage.ToString() == "Russian"){
			UM_ShareUtility.SendMail("Вы бы сказать нам, почему ?",string.Empty,"feedback@studio.example");
		}else if(Application.systemLanguage.ToString() == "Turkish"){
			UM_ShareUtility.SendMail("Nedenini bize söylemek ister misin ?",string.Empty,"feedback@studio.example");
		}else if(Application.systemLanguage.ToString() == "Italian"){
			UM_ShareUtility.SendMail("Vuoi per spiegarti il motivo ?",string.Empty,"feedback@studio.example");
		}else{
			UM_ShareUtility.SendMail("Want to tell us why ?",string.Empty,"feedback@studio.example");
		}
	}
	
	public void RateGood(){
		UniRate.Instance.RateIfNetworkAvailable();
		// DontRequireReceiver keeps SendMessage from logging an error when no script on the
		// UniRate object handles the message. The same holds for the two calls below.
		UniRate.Instance.SendMessage("UniRateUserWantToRate", SendMessageOptions.DontRequireReceiver);
	}
	
	public void RateNo(){
		UniRate.Instance.SendMessage("UniRateUserDeclinedPrompt", SendMessageOptions.DontRequireReceiver);
	}
	
	public void RateLater(){
		UniRate.Instance.SendMessage("UniRateUserWantRemind", SendMessageOptions.DontRequireReceiver);
	}
}
