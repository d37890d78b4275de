/*
 * Moves this object straight down each frame at fallSpeed units per second.
 */
using UnityEngine;

public class BlurDollarMovementInGame : MonoBehaviour {
	
	public float fallSpeed;
	
	void Start () {
	
	}
	 void Update ()
	 {
    	 transform.position = new Vector3 (transform.position.x, transform.position.y - fallSpeed * Time.deltaTime, transform.position.z);
	 
     }

}
