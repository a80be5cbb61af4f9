/*
 * Hooks listeners onto two UI buttons when the object starts; each press only writes a line to the
 * log.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlButtonsListener : MonoBehaviour {
    public Button leftButton;
    public Button rightButton;
    bool leftButtonPress;
    bool rightButtonPress;

    void Start()
    {
        // Both buttons must be assigned before Start runs.
        rightButton.onClick.AddListener(RightButtonPressed);
        leftButton.onClick.AddListener(LeftButtonPressed);
    }

    void RightButtonPressed()
    {
        Debug.Log("RightButtonPressed");
    }
    void LeftButtonPressed()
    {
        Debug.Log("LeftButtonPressed");
    }
}
