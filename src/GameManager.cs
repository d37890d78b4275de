/*
 * Runs one round: spawns the box chosen in PlayerPrefs, tracks this round's money and up to five
 * hearts of health, and ends the round when health runs out. Money arrives through AddMoney and
 * damage through RemoveAndUpdateHealth, both reached by SendMessage from the box and fire scripts.
 * The static isPaused flag is raised on game over, which freezes falling money in MoneyMovement.
 * At game over the round's money is added to the saved total and the result panel is shown; the
 * scene-loading methods show a loading screen before switching.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Static so MoneyMovement can read it without a reference; reset in Start because static
	/// values survive scene reloads.
	/// </summary>
	public static bool isPaused;
	public float health; // health amount on one heart

	/// <summary>
	/// One entry per heart; SetHealthArray writes indices 0 to 4, so this needs at least five
	/// elements.
	/// </summary>
	public float[] currentHealth;

	public int heartNumber;
	/// <summary>
	/// Hearts still holding health; case n of RemoveAndUpdateHealth drains currentHealth[n - 1],
	/// and the count drops when that heart empties.
	/// </summary>
	private int currentHeartNumber;
	/// <summary>
	/// Saved total across rounds, while money holds only this round's earnings.
	/// </summary>
	private float overAllMoney;
	private float money;
	private float diamond;
	public int chosenBox;

	public GameObject boxParent;

	public GameObject box01;
	public GameObject box02;
	public GameObject box03;
	public GameObject box04;

	public GameObject GameOverMenuPanel;
	public Text overallMoneyText;
	public Text addedMoneyText;
	public Text moneyText;

	public Image[] hearts;

	public GameObject loadingScreen;

	public GameObject ad;

	void Awake()
	{
		Screen.SetResolution(720, 720, true);
		SpawnBox();
	}

	void Start () 
	{
		isPaused = false;
		overAllMoney = PlayerPrefs.GetFloat("PlayerMoney");
		// Adding zero fills moneyText with the starting value, 0$.
		AddMoney(0f);
		SetHearts();
		SetHealthArray();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void SpawnBox() 
	{
		// Values 1 to 4 pick a prefab placed at boxParent, each with its own rotation or offset,
		// then parented to it; any other value spawns nothing and logs an error.
		chosenBox = PlayerPrefs.GetInt("SelectedBox");
		switch(chosenBox) {

			case 1:
			GameObject box = (GameObject) Instantiate(box01, boxParent.transform.position, new Quaternion(0, 0, 0, 0));
			box.transform.Rotate(0, 110, 0);
			box.transform.parent = boxParent.transform;
			break;
				
			case 2:
			box = (GameObject) Instantiate(box02, boxParent.transform.position, new Quaternion(boxParent.transform.rotation.x,180, boxParent.transform.rotation.z, 0));
			box.transform.parent = boxParent.transform;
			break;
				
			case 3:
			box = (GameObject) Instantiate(box03, boxParent.transform.position, new Quaternion(0, 0, 0, 0));
			box.transform.Rotate(0, 180, 0);
			box.transform.parent = boxParent.transform;
			break;

			case 4:
			box = (GameObject) Instantiate(box04, new Vector3(boxParent.transform.position.x, boxParent.transform.position.y - 0.5f, boxParent.transform.position.z), new Quaternion(0, 0, 0, 0));
			box.transform.Rotate(0, 0, 0);
			box.transform.parent = boxParent.transform;
			break;

			default:
			Debug.LogError("There no such of that box - " + chosenBox);
			break;

		}
	}


	void AddMoney(float moneyCount)
	{
		money += moneyCount;
		// Rounds to two decimals through a string, e.g. 2.3456 becomes 2.35.
		money = (float)System.Convert.ToDouble(money.ToString("F2"));
		moneyText.text = money.ToString() + "$";
	}

	void Save()
	{
		PlayerPrefs.SetFloat("PlayerMoney", overAllMoney);
	}

	void SetHearts()
	{ // set hearts amounts
		heartNumber = PlayerPrefs.GetInt("HeartNumber");
		currentHeartNumber = heartNumber;


		// Only five heart Images are shown, so hearts beyond the fifth get no display.
		for(int i = 0; i < heartNumber; i++) 
		{
			if(i >= 5) 
			{
				break;
			}

			hearts[i].color = new Color(255, 255, 255, 100);
		}
	}

	public void SetHealthArray()
	{
		// Every heart starts full at HealthAmount, which is also the divisor for each heart's
		// alpha later.
		health = PlayerPrefs.GetFloat("HealthAmount");
		Debug.Log(PlayerPrefs.GetFloat("HealthAmount"));

		currentHealth[0] = health;
		currentHealth[1] = health;
		currentHealth[2] = health;
		currentHealth[3] = health;
		currentHealth[4] = health;
	}



	/// <summary>
	/// Damage drains the last living heart first. When it reaches zero or below, the overflow
	/// carries to the next heart, e.g. with health 3 and 1 left on heart 2, removing 2 leaves heart
	/// 1 at 2. Emptying the last heart recurses into case 0 and ends the round, only once.
	/// </summary>
	public void RemoveAndUpdateHealth(float removeAmount) 
	{
		// Overflow is passed on as -currentHealth, the positive amount by which the heart went
		// below zero.
		switch(currentHeartNumber)
		{
			case 0:
			// Hits arriving after game over find isPaused set and do nothing.
			if(!isPaused)
			{
				GameOver();
			}
			break;

			case 1:
			currentHealth[0] -= removeAmount;
			if(currentHealth[0] <= 0) 
			{
				currentHeartNumber--;
				RemoveAndUpdateHealth(-currentHealth[0]);
			}
			break;

			case 2:
			currentHealth[1] -= removeAmount;
			if(currentHealth[1] <= 0) 
			{
				currentHeartNumber--;
				RemoveAndUpdateHealth(-currentHealth[1]);
			}
			break;

			case 3:
			currentHealth[2] -= removeAmount;
			if(currentHealth[2] <= 0) 
			{
				currentHeartNumber--;
				RemoveAndUpdateHealth(-currentHealth[2]);
			}
			break;
			
			case 4:
			currentHealth[3] -= removeAmount;
			if(currentHealth[3] <= 0) 
			{
				currentHeartNumber--;
				RemoveAndUpdateHealth(-currentHealth[3]);
			}
			break;

			case 5:
			currentHealth[4] -= removeAmount;
			if(currentHealth[4] <= 0) 
			{
				currentHeartNumber--;
				RemoveAndUpdateHealth(-currentHealth[4]);
			}
			break;


		}

		// Each heart's alpha is its fraction of full health, e.g. 1.5 of 3 gives 0.5; only five hearts exist.
		for(int i = 0; i < heartNumber && i < 5; i++) 
		{
			hearts[i].color = new Color(255, 255, 255, currentHealth[i]/health);
		}

	}

	void GameOver() 
	{
		ad.SetActive(true);
		// Setting this freezes falling money in MoneyMovement.
		isPaused = true;
		// Merges this round's earnings into the saved total before Save writes it to PlayerPrefs.
		overAllMoney += money;
		Save();
		GameOverMenuPanel.SetActive(true);
		overallMoneyText.text = "Money = " +overAllMoney.ToString() + "$";
		addedMoneyText.text = "+" + money.ToString() + "$";
	}


	public void LoadMainMenu() 
	{
		TurnOnLoadingScreen();
		// Scene index 0 is loaded here, 1 in LoadShop, and restartLevel reloads the current
		// scene's index.
		Application.LoadLevel(0);
	}

	public void LoadShop()
	{
		TurnOnLoadingScreen();
		Application.LoadLevel(1);
	}

	public void restartLevel() 
	{
		TurnOnLoadingScreen();
		Application.LoadLevel(Application.loadedLevel);
	}
	private void TurnOnLoadingScreen()
	{
		loadingScreen.SetActive(true);
	}
}
