/*
 * Each frame eases this object toward a point fixed relative to the target, so it trails the
 * target smoothly.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
    public GameObject player;
    public Transform target;
    public float smoothTime = 0.3F;
    private Vector3 velocity = Vector3.zero;
	// Update is called once per frame
	void Update () {

       
        // The offset (0, 5, -33) is in the target's local space, so it turns and scales with the
        // target.
        Vector3 targetPosition = target.TransformPoint(new Vector3(0.0f, 5.0f, -33.0f));
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);

        
    }
}
