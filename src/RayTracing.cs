/*
 * Each frame moves this object to the crown's x and y, keeping its own z, and aims it about z at
 * the target minus 40 degrees.
 */
using UnityEngine;
public class RayTracing : MonoBehaviour
{
	public Transform target;
    public Transform playerCrown;
    void Update()
	{
        transform.position = new Vector3(playerCrown.position.x, playerCrown.position.y, transform.position.z);
		Vector3 dif = target.position - transform.position;
		float angle = Mathf.Atan2 (dif.y, dif.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle - 40));
	}
}
