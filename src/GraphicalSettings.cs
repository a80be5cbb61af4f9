/*
 * Sets frame rate, vsync, antialiasing and screen sleep once, when the object wakes.
 */
using UnityEngine;

public class GraphicalSettings : MonoBehaviour {

	void Awake () {
        // Unity ignores this target while vSyncCount is nonzero.
        Application.targetFrameRate = 300;
        QualitySettings.vSyncCount = 0;  // VSync must be disabled
        QualitySettings.antiAliasing = 0;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
}
