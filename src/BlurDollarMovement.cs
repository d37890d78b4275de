/*
 * Moves this object straight down every frame at fallSpeed world units per second, independent of
 * frame rate.
 */
using UnityEngine;

public class BlurDollarMovement : MonoBehaviour
{
    public float fallSpeed;

	void Start ()
    {
	
	}

	void Update ()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y - fallSpeed * Time.deltaTime, transform.position.z);
	}
}
