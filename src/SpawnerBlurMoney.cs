/*
 * Trigger that keeps tagged falling money looping. Objects tagged blurMoneyLevel1, 2 or 3 are
 * lifted back to y 14, 28 or 38, keeping x and z.
 */
using UnityEngine;

public class SpawnerBlurMoney : MonoBehaviour
{
    void Start ()
    {
	}

    void Update() 
    {
    
	}

    void OnTriggerEnter(Collider other)
    {
        // Tags must match exactly, and an object with any other tag passes through unmoved.
        if(other.tag == "blurMoneyLevel1")
        {
            other.gameObject.transform.position = new Vector3(other.gameObject.transform.position.x, 14, other.gameObject.transform.position.z);
        }

        if(other.tag == "blurMoneyLevel2")
        {
            other.gameObject.transform.position = new Vector3(other.gameObject.transform.position.x, 28, other.gameObject.transform.position.z);
        }

        if(other.tag == "blurMoneyLevel3")
        {
            other.gameObject.transform.position = new Vector3(other.gameObject.transform.position.x, 38, other.gameObject.transform.position.z);
        }
    }
}
