using UnityEngine;

public class LightButterflyLevitation : MonoBehaviour {

    // Magnitude
    public float amplitude = 0.5f;
    // Speed
    public float frequency = 1f;

    // Positions
    Vector3 posOffset = new Vector3();
    Vector3 tempPos = new Vector3();
    

    // Use this for initialization
    void Start () {
        // Storing original position
        posOffset = transform.position;
    }

    // Update is called once per frame
    void Update () {

        // Creating calculating Y position, utilizing Sine.
        tempPos = posOffset;
        // Sin(t·π·frequency)·amplitude bobs around the start position, so frequency 1 gives one
        // cycle every 2 seconds, within ±0.5.
        tempPos.y += Mathf.Sin(Time.fixedTime * Mathf.PI * frequency) * amplitude;

        transform.position = tempPos;
    }
}
