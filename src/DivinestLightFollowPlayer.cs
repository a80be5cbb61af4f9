/*
 * Each frame turns this object about z to face the target. It then slides two child transforms
 * along its local x axis so they sit a fixed distance short of the target.
 */
using UnityEngine;

public class DivinestLightFollowPlayer : MonoBehaviour {
    public Transform target;
    [SerializeField]
    Transform childLight;
    float childLightOffset;
    [SerializeField]
    Transform childRay;
    float childRayOffset;
    private Vector3 velocity = Vector3.zero;
    // Update is called once per frame
    void Update () {
        Vector3 dif = target.position - transform.position;
        float angle = Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

        // Because the rotation points local x at the target, a target 10 units away puts the light
        // at x 6 and the ray at x -22.
        childLightOffset = Vector3.Distance(transform.position, target.position) - 4;
        childLight.localPosition = new Vector3(childLightOffset, 0, -1);

        childRayOffset = Vector3.Distance(transform.position, target.position) - 32;
        childRay.localPosition = new Vector3(childRayOffset, 0, 0);

    }
}
