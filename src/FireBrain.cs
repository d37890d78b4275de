using UnityEngine;

public class FireBrain : MonoBehaviour {

	public GameManager gameManager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void OnTriggerEnter(Collider other)
	{

		
		// Anything entering the fire is treated as money: its parent's MoneyMovement amount
		// becomes damage.
		gameManager.SendMessage("RemoveAndUpdateHealth", other.transform.parent.gameObject.GetComponent<MoneyMovement>().moneyAmount);	
		Destroy(other.transform.parent.gameObject);
	}
}
