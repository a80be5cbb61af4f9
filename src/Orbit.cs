using UnityEngine;

public class Orbit : MonoBehaviour
{
	public float degreesPerSecond = 10.0f;

    // Update is called once per frame
    void Update()
    {
		// Spins around the world origin on the Y axis, scaled by frame time.
		transform.RotateAround(Vector3.zero, Vector3.up, degreesPerSecond * Time.deltaTime);
    }
}
