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
			// With none of that food left, nothing is eaten; a full pet refuses and uses nothing.
			if (other.name == foods[i] && PlayerPrefs.GetInt(foods[i]) > 0) {
				if (BarManager.foodNow >= 1) {
					AnimationManager.animationManager.Full();
					return;
				}
				PlayerPrefs.SetInt(foods[i], PlayerPrefs.GetInt(foods[i]) - 1);
				AnimationManager.animationManager.Eat();

				BarManager.addFood = values[i];
				CharacterManager.bar.BarFood();

				if (TutoManager.isTutoEnable == true) {
					other.SendMessage("OnPress", false);
					TutoManager.tuto.OpenBath();
				}
			}
		}
	}
}
