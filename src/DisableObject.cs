/*
 * Hides its own GameObject whenever DisableStartPanel is called.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour {

    public void DisableStartPanel()
    {
        this.gameObject.SetActive(false);
    }
}
