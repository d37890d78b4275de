/*
 * Catches money entering this box's trigger: plays its sound, sends the money's value to the
 * GameManager found by tag in Start, then destroys the money.
 */
using UnityEngine;

public class BoxBrain : MonoBehaviour {

	private GameManager gameManager;
	public float speed;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		
		
		if (other.gameObject.tag == "money") {
			GetComponent<AudioSource>().Play();
			// The tagged collider is a child; its parent holds MoneyMovement and is what gets
			// removed.
			addmoney(other.transform.parent.GetComponent<MoneyMovement>().moneyAmount);
			Destroy(other.transform.parent.gameObject);
			
		}	

	}

	void addmoney(float moneyAmount)
	{
		gameManager.SendMessage("AddMoney", moneyAmount);
	}

}
