/*
 * Trigger that recycles objects tagged blurMoney by moving them back up to y = 15, keeping x and
 * z.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    void Start ()
    {
	}

    void Update() 
    {
    
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "blurMoney")
        {
            other.gameObject.transform.position = new Vector3(other.gameObject.transform.position.x, 15, other.gameObject.transform.position.z);
        }
    }

}
