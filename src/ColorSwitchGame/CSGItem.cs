using UnityEngine;
using ColorSwitchGame.Types;

namespace ColorSwitchGame
{	
	public class CSGItem : MonoBehaviour {

		internal Transform thisTransform;
		public string touchTargetTag = "Player";
		public TouchFunction[] touchFunctions;
		public Animation pickupEffect;
		public AudioClip soundPickup;
		internal GameObject soundSource;
		public string soundSourceTag = "GameController";
		public bool removeOnPickup = true;

		internal bool isSpawning = true;
		internal bool isPickedUp = false;
	void Start ()
		{
			//Get references
			thisTransform = transform;

	} 

	void OnTriggerEnter2D(Collider2D other) {
			// Do something if something with the touchTargetTag touched the pickup
			if (!isPickedUp) {
				if (other.tag == touchTargetTag) {
					//Pickup
					isPickedUp = true;
					JumperSound.sound.Coins ();
					LoaderGame.loaderGame.CoinsBonus ();
					CSGPlayer.isDead = false;
					// Send all the configured messages
					foreach (TouchFunction touchFunction in this.touchFunctions) {
						// Entries with an empty function name or an empty target tag send nothing.
						if (touchFunction.functionName != string.Empty) {
							// "TouchTarget" is a reserved tag: the message goes to the colliding
							// object with this transform, not functionParameter.
							if (touchFunction.targetTag == "TouchTarget") {
								// Send the message to whatever script is attached to the object which triggered this collision
							other.SendMessage (touchFunction.functionName, transform, SendMessageOptions.DontRequireReceiver);
							} else if (touchFunction.targetTag != string.Empty) {
								// Find the object with the specified tag and send it the target message
								GameObject.FindGameObjectWithTag (touchFunction.targetTag).SendMessage (touchFunction.functionName, touchFunction.functionParameter, SendMessageOptions.DontRequireReceiver);
							}
						}
					}

					if (pickupEffect) {
					ActiveAnimation.Play (pickupEffect, "Jumper_Coins" ,AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.DoNothing, AnimationOrTween.DisableCondition.DisableAfterForward);
					}
					
					if (removeOnPickup) {
					Destroy (this.gameObject);
					}

				}
			
		}
	}
}
}
