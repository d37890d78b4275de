/*
 * Drives falling money through a child Rigidbody: constant downward velocity of fallSpeed, or
 * stopped and upright while GameManager.isPaused is set.
 */
using UnityEngine;

public class MoneyMovement : MonoBehaviour {

	
    public float fallSpeed;

	public float moneyAmount = 1;
	void Start () 
	{
	}
	
	void Update () 
	{
		if(GameManager.isPaused)
		{
			GetComponentInChildren<Rigidbody>().velocity = new Vector3(0, 0, 0);
			GetComponentInChildren<Rigidbody>().rotation = Quaternion.identity;
		}
		else
		{
		GetComponentInChildren<Rigidbody>().velocity = new Vector3(0,-fallSpeed,0);
		}
	}
}
