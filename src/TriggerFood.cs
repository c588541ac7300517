using UnityEngine;

/// <summary>
/// The pet's mouth, on while food is dragged. A food that reaches it is eaten: one of its saved
/// count, matched by the food object's name, and its value added to the food bar.
/// </summary>
public class TriggerFood : MonoBehaviour {

	public string[] foods;
	public float[] values;

	void OnTriggerEnter(Collider other) {

		for (int i = 0; i < foods.Length; i++) {
			// With none of that food left, nothing is eaten.
			if (other.name == foods[i] && PlayerPrefs.GetInt(foods[i]) > 0) {
				PlayerPrefs.SetInt(foods[i], PlayerPrefs.GetInt(foods[i]) - 1);

				// Past full the pet still eats, up to the bar's 1.5 cap, which the Fat blend shape
				// shows.
				if (BarManager.foodNow < 1) {
					AnimationManager.animationManager.Eat();
				}
				else {
					AnimationManager.animationManager.Full();
				}

				BarManager.addFood = values[i];
				CharacterManager.bar.BarFood();

				if (TutoManager.isTutoEnable == true) {
					TutoManager.tuto.OpenBath();
				}
			}
		}
	}
}
