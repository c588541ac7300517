/*
 * Runs the fortune wheel: a spin that holds a random speed and then slows to a stop, plus a
 * 24-hour cooldown saved in PlayerPrefs. Spin starts the cooldown and clears isRewarded, Update
 * drives the rotation, and TriggerWheel pays out when the wheel stops. WheelTimer ticks once a
 * second and, at zero, clears WheelCount and calls Init to show the price menu again.
 */
using UnityEngine;
using System;

public class Wheel : MonoBehaviour {
    public Transform wheel;
    public Transform reward;
    public Rigidbody2D wheelRB;
    bool isSpin;
    bool stopSpin;
    int target;
    public GameObject backMenu;
    /// <summary>
    /// Starts true so the trigger pays nothing before the first spin.
    /// </summary>
    public bool isRewarded = true;
    public Animation winAnimation;
    public Animation itemAnimation;
    public GameObject priceMenu;
    public GameObject timerMenu;
    public UILabel wheelTimer;
    public static int timer;

    void Start() {
        Init();
    }

    public void Init() {
        if (PlayerPrefs.GetInt("WheelCount") != 0) { // чи кручено вже колесо
            // Resumes from the last saved value minus TimeCompare.timeDiff. A result at or below 0
            // ends the cooldown on the first tick.
            timer = PlayerPrefs.GetInt("Wheel_Timer") - (int)TimeCompare.timeDiff;
            CancelInvoke("WheelTimer");
            InvokeRepeating("WheelTimer", 0, 1);
            NGUITools.SetActive(timerMenu, true);
            NGUITools.SetActive(priceMenu, false);
        }
        else {
            NGUITools.SetActive(timerMenu, false);
            NGUITools.SetActive(priceMenu, true);
        }
    }

    public void Spin() {
        if (wheelRB.angularVelocity == 0) {
            timer = 86400; // 24h
            PlayerPrefs.SetInt("Wheel_Timer", 86400);
            PlayerPrefs.SetInt("WheelCount", 1);
            CancelInvoke("WheelTimer");
            InvokeRepeating("WheelTimer",0,1);
            NGUITools.SetActive(timerMenu, true);
            isSpin = true;
            isRewarded = false;
            // The integer Range excludes its upper bound, so target is 200 to 999. Update holds
            // this speed until StopSpin runs 1 to 2 seconds later.
            target = UnityEngine.Random.Range(200, 1000);
            wheelRB.angularDrag = UnityEngine.Random.Range(0.05f, 0.1f);
            Invoke("StopSpin", UnityEngine.Random.Range(1f, 2f));
            PlayerPrefs.SetInt("wheelOfFortune", PlayerPrefs.GetInt("wheelOfFortune") + 1);
            NGUITools.SetActive(priceMenu, false);
            NGUITools.SetActive(backMenu, false);
        }
        NotifsManager.notifs.InitWheelNotifs();
    }

    private void Update() {
        if (isSpin) {
            wheelRB.angularVelocity = target;
        }
        else {
            if (stopSpin && wheelRB.angularVelocity > 0) {
                // Slows by 1 per frame, so how long the wheel takes to stop depends on the frame
                // rate.
                wheelRB.angularVelocity -= 1;
            }
        }
    }

    void StopSpin() {
        isSpin = false;
        stopSpin = true;
    }

    void WheelTimer() {
        if (timer > 0) {
            timer--;
            // Saves only every 20 seconds, so after a restart the countdown can run up to 19
            // seconds longer than it should.
            if (timer % 20 == 0) {
                PlayerPrefs.SetInt("Wheel_Timer", timer);
            }
            TimeSpan t = TimeSpan.FromSeconds(timer);
            // TimeSpan.Hours leaves out whole days, so 86399 seconds shows as 23:59:59.
            string timerText = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
            wheelTimer.text = timerText;
        }
        else {
            CancelInvoke("WheelTimer");
            PlayerPrefs.SetInt("WheelCount",0);
            NotifsManager.notifs.InitWheelNotifs();
            Init();
        }
    }
}
