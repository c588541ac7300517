/*
 * Finds which prize segment is under the pointer once the wheel in Wheel has slowed, then pays
 * that prize once and shows its icon. Wheel clears isRewarded when a spin starts, and this trigger
 * sets it again, so each spin pays out once.
 */
using UnityEngine;

public class TriggerWheel : MonoBehaviour {
    public Wheel wheel;
    public GameObject[] reward;

    /// <summary>
    /// Plays the tick sound each time a segment collider enters the pointer area.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) {
        Sound.sound.Wheel();
    }

    private void OnTriggerStay2D(Collider2D other) {
        if (!wheel.isRewarded) {
            // At 3 or below the wheel counts as stopped. Snapping it to 0 also lets Wheel.Spin
            // accept a new spin.
            if (wheel.wheelRB.angularVelocity <= 3f) {
                wheel.wheelRB.angularVelocity = 0f;
                NGUITools.SetActive(wheel.backMenu, true);
                wheel.isRewarded = true;
                Sound.sound.WheelReward();
                for (int i = 0; i < reward.Length; i++) {
                    NGUITools.SetActive(reward[i], false);
                }
                // The prize is chosen by the segment object's name, and reward uses indexes 0 to 4
                // in the same order, so it needs at least five entries. A name that matches none
                // still ends the spin but shows no icon.
                if (other.name == "Diamonds x2") {
                    NGUITools.SetActive(reward[0], true);
                    Loader.diamondsAdd = 2;
                    Loader.DiamondsImmediate();
                }
                else if (other.name == "Diamonds x10") {
                    NGUITools.SetActive(reward[1], true);
                    Loader.diamondsAdd = 10;
                    Loader.DiamondsImmediate();
                }
                else if (other.name == "Sticker x1") {
                    NGUITools.SetActive(reward[2], true);
                    Album.stickers.GiveSticker();
                }
                else if (other.name == "Coins x50") {
                    NGUITools.SetActive(reward[3], true);
                    Loader.coinsAdd = 50;
                    Loader.CoinsImmediate();
                }
                else if (other.name == "Potion Energy x5") {
                    NGUITools.SetActive(reward[4], true);
                    PlayerPrefs.SetInt("PotionEnergy", PlayerPrefs.GetInt("PotionEnergy") + 5);
                }
                PlayerPrefs.SetInt("WheelCount", 1);
                wheel.winAnimation.Play();
                wheel.itemAnimation.Play();
            }
        }
    }
}
