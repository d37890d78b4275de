/*
 * Runs a shop screen where the player spends a saved balance on boxes 2–4, hearts 2–5, stepwise
 * health upgrades and levels 2–5, and picks which box and which level are selected. All state
 * lives in private fields mirrored to PlayerPrefs keys. A purchase changes the fields, calls
 * SaveAll to write them, then calls ShopLoad, which reads everything back and rebuilds each
 * button's color, interactability, visibility and label from it. ShopLoad runs from Start and ends
 * by reapplying the saved box and level selection. The buy methods do not check the balance
 * themselves; ShopLoad disables the buy buttons whose price exceeds it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Expects an AudioSource on the same GameObject for PlayClickSound and every inspector reference
/// below to be assigned, since ShopLoad dereferences them without null checks.
/// </summary>
public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Its active state drives both the arrow animation and SetPanelsPosition's choice between the
    /// open and closed layout.
    /// </summary>
    public GameObject boxesMenuImage;
    public GameObject boxesButton;

    public GameObject healthMenuImage;
    public GameObject healthButton;

    /// <summary>
    /// Box 1 has no buy button or price, and ShopLoad never hides its select button.
    /// </summary>
    public  GameObject box01selectButton;

    public GameObject box02buyButton;
    public GameObject box02selectButton;

    public GameObject box03buyButton;
    public GameObject box03selectButton;

    public GameObject box04buyButton;
    public GameObject box04selectButton;

    public GameObject heart02buyButton;
    public GameObject heart03buyButton;
    public GameObject heart04buyButton;
    public GameObject heart05buyButton;

    public GameObject healthBuyButton;

    public GameObject level02buyButton;
    public GameObject level03buyButton;
    public GameObject level04buyButton;
    public GameObject level05buyButton;

    public GameObject level01SelectButton;
    public GameObject level02SelectButton;
    public GameObject level03SelectButton;
    public GameObject level04SelectButton;
    public GameObject level05SelectButton;

    /// <summary>
    /// Turned on by Play and BackToMainMenu before the scene load call; nothing in this class turns
    /// it off.
    /// </summary>
    public GameObject loadingScreen;

    /// <summary>
    /// Compared with _money in ShopLoad: a price strictly greater than the balance turns that buy
    /// button red and disables it, so a price equal to the balance counts as affordable.
    /// </summary>
    public float box02Price;
    public float box03Price;
    public float box04Price;

    /// <summary>
    /// Hearts 3 to 5 are also gated by owning the previous heart, see ShopLoad.
    /// </summary>
    public float heart02Price;
    public float heart03Price;
    public float heart04Price;
    public float heart05Price;

    /// <summary>
    /// Deducted in BuyLevel; ShopLoad colors and enables each unopened level's buy button against
    /// the balance.
    /// </summary>
    public float level02Price;
    public float level03Price;
    public float level04Price;
    public float level05Price;

    /// <summary>
    /// Balance stored under the key PlayerMoney; ShopLoad rounds it to two decimals before
    /// displaying it.
    /// </summary>
    float _money;

    /// <summary>
    /// 1 means bought and 0 not; PlayerPrefs.GetInt returns 0 for a key never written, so every box
    /// starts unbought.
    /// </summary>
    int _box02isOpen;
    int _box03isOpen;
    int _box04isOpen;

    /// <summary>
    /// 1 to 4 for the chosen box; 0 when nothing has been saved yet, which SelectBox treats as no
    /// selection.
    /// </summary>
    int _selectedBox;

    /// <summary>
    /// Highest heart bought, 0 before the first purchase; ShopLoad treats every heart up to this
    /// number as owned.
    /// </summary>
    int _heartNumber;

    /// <summary>
    /// Copied from HealthUpgradeAmount at the current step by BuyUpgradeHealth; this class only
    /// saves and loads it.
    /// </summary>
    float _healthAmount;

    /// <summary>
    /// 1 to 5 for the chosen level; 0 when no SelectedLevel key has been written.
    /// </summary>
    int _selectedLevel;

    /// <summary>
    /// Same 1 or 0 convention as the box flags; level 1 has no flag and its select button is always
    /// re-enabled by SelectLevel.
    /// </summary>
    int _level02isOpen;
    int _level03isOpen;
    int _level04isOpen;
    int _level05isOpen;

    public Text moneyText;

    public Text box02PriceText;
    public Text box03PriceText;
    public Text box04PriceText;

    public Text heart02PriceText;
    public Text heart03PriceText;
    public Text heart04PriceText;
    public Text heart05PriceText;

    public Text heart03PreHeartNotBought;
    public Text heart04PreHeartNotBought;
    public Text heart05PreHeartNotBought;

    public Text healthPriceText;
    public Text healthNextUpgradeAmount;

    public Text level02PriceText;
    public Text level03PriceText;
    public Text level04PriceText;
    public Text level05PriceText;

    public Animator arrowBoxesAnimator;
    public Animator arrowHealthAnimator;

    /// <summary>
    /// Index into both health arrays for the step already owned. Public, but ShopLoad replaces it
    /// with the PlayerPrefs value, so an inspector value does not survive Start. The step shown and
    /// sold next is this index plus one.
    /// </summary>
    public int currentHealthUpgrade;

    /// <summary>
    /// Parallel tables: entry i is the health total and cost of step i. ShopLoad reads entry
    /// currentHealthUpgrade + 1 for the label and price, and BuyUpgradeHealth reads the same entry
    /// after incrementing.
    /// </summary>
    public float[] HealthUpgradeAmount;
    public float[] HealthUpgradeMoney;

    /// <summary>
    /// Restored on a level select button once that level is opened, replacing the red it has while
    /// locked.
    /// </summary>
    public Color defaultBlue;

    /// <summary>
    /// World-space y of each level select button minus 25, captured once in Awake.
    /// </summary>
    float _level02SelectButtonPosition;
    float _level03SelectButtonPosition;
    float _level04SelectButtonPosition;
    float _level05SelectButtonPosition;

    /// <summary>
    /// False until the first ShopLoad finishes, so the SelectBox and SelectLevel calls inside that
    /// first pass stay silent; later calls, including those from ShopLoad after a purchase, play
    /// the click.
    /// </summary>
    bool _isStart;

    /// <summary>
    /// Y positions SetPanelsPosition gives the health button; menuHealthPosition is the offset
    /// subtracted to place the health menu image below that button.
    /// </summary>
    public float menuOpenPosition;
    public float menuClosePosition;
    public float menuHealthPosition;

    /// <summary>
    /// Runs before Start, so the positions are read before ShopLoad changes any of the shop UI.
    /// </summary>
    void Awake()
    {
        _level02SelectButtonPosition = level02SelectButton.GetComponent<RectTransform>().position.y - 25;
        _level03SelectButtonPosition = level03SelectButton.GetComponent<RectTransform>().position.y - 25;
        _level04SelectButtonPosition = level04SelectButton.GetComponent<RectTransform>().position.y - 25;
        _level05SelectButtonPosition = level05SelectButton.GetComponent<RectTransform>().position.y - 25;
    }

    /// <summary>
    /// Restores saved state and builds the whole shop UI once when the scene starts.
    /// </summary>
    void Start()
    {
        ShopLoad();
    }

    void Update()
    {
    }

    /// <summary>
    /// Shows the loading screen, requests scene build index 2, then writes all state to
    /// PlayerPrefs.
    /// </summary>
    public void Play()
    {
        PlayClickSound();
        TurnOnLoadingScreen();
        Application.LoadLevel(2);
        SaveAll();
    }

    /// <summary>
    /// Same sequence as Play, but requests scene build index 0.
    /// </summary>
    public void BackToMainMenu()
    {
        PlayClickSound();
        TurnOnLoadingScreen();
        Application.LoadLevel(0);
        SaveAll();
    }

    /// <summary>
    /// Toggles the boxes panel and sets the arrow animator's MenuOpened flag to the panel's new
    /// state, so the arrow follows it; the health panel is not moved here, see SetPanelsPosition.
    /// </summary>
    public void OpenOrCloseBoxesMenu()
    {
        PlayClickSound();
        boxesMenuImage.SetActive(!boxesMenuImage.active);
        arrowBoxesAnimator.SetBool("MenuOpened", boxesMenuImage.active);
    }

    /// <summary>
    /// Same toggle as the boxes menu, applied to the health panel and its arrow.
    /// </summary>
    public void OpenOrCloseHealthMenu()
    {
        PlayClickSound();
        healthMenuImage.SetActive(!healthMenuImage.active);
        arrowHealthAnimator.SetBool("MenuOpened", healthMenuImage.active);
    }

    /// <summary>
    /// Subtracts the price and marks the box owned, then calls SaveAll before ShopLoad: ShopLoad
    /// reloads every field from PlayerPrefs, so reversing the order would wipe the purchase.
    /// Example: balance 100, box03Price 40 saves PlayerMoney as 60 and Box03isOpen as 1, and
    /// ShopLoad swaps box 3's buy button for its select button. Any other number only logs an error
    /// and changes nothing.
    /// </summary>
    public void BuyBox(int boxNumber)
    {
        PlayClickSound();

        switch (boxNumber)
        {
            case 2:
                _money -= box02Price;
                _box02isOpen = 1;
                SaveAll();
                ShopLoad();

                break;

            case 3:
                _money -= box03Price;
                _box03isOpen = 1;
                SaveAll();
                ShopLoad();
                break;

            case 4:
                _money -= box04Price;
                _box04isOpen = 1;
                SaveAll();
                ShopLoad();
                break;

            default:
                Debug.LogError("Box" + boxNumber + " isn't exist");
                break;
        }
    }

    /// <summary>
    /// Sets _heartNumber to the bought heart instead of adding to it, so buying heart 4 makes
    /// ShopLoad show hearts 2 to 4 as Bought. ShopLoad enables heart N only when heart N−1 is
    /// owned, which keeps purchases in order. Save then load, for the same reason as in BuyBox.
    /// </summary>
    public void BuyHeart(int heartNumberInShop)
    {
        PlayClickSound();

        switch (heartNumberInShop)
        {
            case 2:
                _money -= heart02Price;
                _heartNumber = heartNumberInShop;
                SaveAll();
                ShopLoad();

                break;

            case 3:
                _money -= heart03Price;
                _heartNumber = heartNumberInShop;
                SaveAll();
                ShopLoad();
                break;

            case 4:
                _money -= heart04Price;
                _heartNumber = heartNumberInShop;
                SaveAll();
                ShopLoad();
                break;

            case 5:
                _money -= heart05Price;
                _heartNumber = heartNumberInShop;
                SaveAll();
                ShopLoad();
                break;

            default:
                Debug.LogError("Heart" + heartNumberInShop + " isn't exist");
                break;
        }
    }

    /// <summary>
    /// Advances one step, then reads both arrays at the new index. With currentHealthUpgrade 0 it
    /// becomes 1, health becomes HealthUpgradeAmount[1] and HealthUpgradeMoney[1] is deducted, the
    /// same price ShopLoad showed as the next step. ShopLoad locks the button at the top steps or
    /// when the step is unaffordable.
    /// </summary>
    public void BuyUpgradeHealth()
    {
        PlayClickSound();
        currentHealthUpgrade++;
        _healthAmount = HealthUpgradeAmount[currentHealthUpgrade];
        _money -= HealthUpgradeMoney[currentHealthUpgrade];
        SaveAll();
        ShopLoad();
    }

    /// <summary>
    /// Resets all four select buttons to interactable with the label Select, then marks the chosen
    /// one Selected and non-interactable, so one box at a time appears chosen. A number outside 1
    /// to 4, such as the 0 stored before any selection, leaves every button in the reset state.
    /// </summary>
    public void SelectBox(int boxNumber)
    {
        if(_isStart)
            PlayClickSound();

        box01selectButton.GetComponent<Button>().interactable = true;
        box02selectButton.GetComponent<Button>().interactable = true;
        box03selectButton.GetComponent<Button>().interactable = true;
        box04selectButton.GetComponent<Button>().interactable = true;
        

        box01selectButton.GetComponentInChildren<Text>().text = "Select";
        // Labels of boxes 2 to 4 are only rewritten while their select button is active, which
        // ShopLoad arranges once the box is owned.
        if (box02selectButton.active)
            box02selectButton.GetComponentInChildren<Text>().text = "Select";
        if (box03selectButton.active)
            box03selectButton.GetComponentInChildren<Text>().text = "Select";
        if (box04selectButton.active)
            box04selectButton.GetComponentInChildren<Text>().text = "Select";

        switch (boxNumber)
        {
            case 1:
                box01selectButton.GetComponentInChildren<Text>().text = "Selected";
                box01selectButton.GetComponent<Button>().interactable = false;
                _selectedBox = 1;
                break;

            case 2:
                // Interactable is cleared even when the button is hidden; only the label depends
                // on ownership.
                if (box02selectButton.active)
                    box02selectButton.GetComponentInChildren<Text>().text = "Selected";
                box02selectButton.GetComponent<Button>().interactable = false;
                _selectedBox = 2;
                break;

            case 3:
                if (box03selectButton.active)
                    box03selectButton.GetComponentInChildren<Text>().text = "Selected";
                box03selectButton.GetComponent<Button>().interactable = false;
                _selectedBox = 3;
                break;

            case 4:
                if (box04selectButton.active)
                    box04selectButton.GetComponentInChildren<Text>().text = "Selected";
                box04selectButton.GetComponent<Button>().interactable = false;
                _selectedBox = 4;
                break;

            default:
                break;
        }
        // Saves every field, not just the selection.
        SaveAll();
    }

    public void BuyLevel(int levelNumber)
    {
        PlayClickSound();
        switch (levelNumber)
        {
            case 2:
                _money -= level02Price;
                _level02isOpen = 1;
                SaveAll();
                ShopLoad();

                break;

            case 3:
                _money -= level03Price;
                _level03isOpen = 1;
                SaveAll();
                ShopLoad();
                break;

            case 4:
                _money -= level04Price;
                _level04isOpen = 1;
                SaveAll();
                ShopLoad();
                break;

            case 5:
                _money -= level05Price;
                _level05isOpen = 1;
                SaveAll();
                ShopLoad();
                break;

            default:
                Debug.LogError("Level " + levelNumber + " isn't exiest");
                break;
        }
    }

    /// <summary>
    /// Re-enables level 1 and each opened level's select button, leaving locked ones disabled, then
    /// disables the chosen one to mark it. Unlike SelectBox it changes no label and saves only for
    /// 1 to 5. Any other number, including 0 when SelectedLevel was never saved, is logged as an
    /// error.
    /// </summary>
    public void SelectLevel(int levelNumber)
    {
        if (_isStart)
            PlayClickSound();

        level01SelectButton.GetComponent<Button>().interactable = true;
      
        if(_level02isOpen == 1)
            level02SelectButton.GetComponent<Button>().interactable = true;
        if(_level03isOpen == 1)
            level03SelectButton.GetComponent<Button>().interactable = true;
        if(_level04isOpen == 1)
            level04SelectButton.GetComponent<Button>().interactable = true;
        if(_level05isOpen == 1)
            level05SelectButton.GetComponent<Button>().interactable = true;

        switch (levelNumber)
        {
            case 1:
                level01SelectButton.GetComponent<Button>().interactable = false;
                _selectedLevel = 1;
                SaveAll();
                break;

            case 2:
                level02SelectButton.GetComponent<Button>().interactable = false;
                _selectedLevel = 2;
                SaveAll();
                break;
            case 3:
                level03SelectButton.GetComponent<Button>().interactable = false;
                _selectedLevel = 3;
                SaveAll();
                break;

            case 4:
                level04SelectButton.GetComponent<Button>().interactable = false;
                _selectedLevel = 4;
                SaveAll();
                break;

            case 5:
                level05SelectButton.GetComponent<Button>().interactable = false;
                _selectedLevel = 5;
                SaveAll();
                break;

            default:
                Debug.LogError("Level " + levelNumber + " isn't exiest");
                break;
        }
    }

    /// <summary>
    /// Writes every persisted field under its own key; the key names must match those read in
    /// ShopLoad one for one.
    /// </summary>
    public void SaveAll()
    {
        PlayerPrefs.SetFloat("PlayerMoney", _money);

        PlayerPrefs.SetInt("Box02isOpen", _box02isOpen);
        PlayerPrefs.SetInt("Box03isOpen", _box03isOpen);
        PlayerPrefs.SetInt("Box04isOpen", _box04isOpen);

        PlayerPrefs.SetInt("SelectedBox", _selectedBox);

        PlayerPrefs.SetInt("HeartNumber", _heartNumber);

        PlayerPrefs.SetFloat("HealthAmount", _healthAmount);
        PlayerPrefs.SetInt("CurrentHealthUpgrade", currentHealthUpgrade);

        PlayerPrefs.SetInt("SelectedLevel", _selectedLevel);

        PlayerPrefs.SetInt("Level02isOpen", _level02isOpen);
        PlayerPrefs.SetInt("Level03isOpen", _level03isOpen);
        PlayerPrefs.SetInt("Level04isOpen", _level04isOpen);
        PlayerPrefs.SetInt("Level05isOpen", _level05isOpen);
    }

    /// <summary>
    /// Reloads all state, then rebuilds the UI in sections: boxes, hearts, health, levels, then the
    /// balance and price labels. Within a section later writes override earlier ones, so the order
    /// of blocks matters; the max-upgrade block, for one, must follow the affordability block. It
    /// finishes by reapplying the saved box and level selection and setting _isStart.
    /// </summary>
    public void ShopLoad()
    {
        _money = PlayerPrefs.GetFloat("PlayerMoney");

        _box02isOpen = PlayerPrefs.GetInt("Box02isOpen");
        _box03isOpen = PlayerPrefs.GetInt("Box03isOpen");
        _box04isOpen = PlayerPrefs.GetInt("Box04isOpen");

        _selectedBox = PlayerPrefs.GetInt("SelectedBox");

        _heartNumber = PlayerPrefs.GetInt("HeartNumber");

        _healthAmount = PlayerPrefs.GetFloat("HealthAmount");
        currentHealthUpgrade = PlayerPrefs.GetInt("CurrentHealthUpgrade");

        _selectedLevel = PlayerPrefs.GetInt("SelectedLevel");

        _level02isOpen = PlayerPrefs.GetInt("Level02isOpen");
        _level03isOpen = PlayerPrefs.GetInt("Level03isOpen");
        _level04isOpen = PlayerPrefs.GetInt("Level04isOpen");
        _level05isOpen = PlayerPrefs.GetInt("Level05isOpen");

        // Affordability colors the buy button even for an owned box; the ownership block right
        // after it then hides that button.
        if (box02Price > _money)
        {
            box02buyButton.GetComponent<Button>().interactable = false;
            box02buyButton.GetComponent<Button>().image.color = Color.red;
            box02PriceText.color = Color.red;
            
        }
        else
        {
            box02buyButton.GetComponent<Button>().interactable = true;
            box02buyButton.GetComponent<Button>().image.color = Color.green;
            box02PriceText.color = Color.green;
        }

        // Owned: show the select button in place of the buy button and price. There is no else
        // branch, and no method here sets the flag back to 0.
        if (_box02isOpen == 1)
        {
            box02buyButton.SetActive(false);
            box02selectButton.SetActive(true);
            box02PriceText.gameObject.SetActive(false);
        }
        
        if (box03Price > _money)
        {
            box03buyButton.GetComponent<Button>().interactable = false;
            box03buyButton.GetComponent<Button>().image.color = Color.red;
            box03PriceText.color = Color.red;
        }
        else
        {
            box03buyButton.GetComponent<Button>().interactable = true;
            box03buyButton.GetComponent<Button>().image.color = Color.green;
            box03PriceText.color = Color.green;
        }

        if (_box03isOpen == 1)
        {
            box03buyButton.SetActive(false);
            box03selectButton.SetActive(true);
            box03PriceText.gameObject.SetActive(false);
        }
        
        if (box04Price > _money)
        {
            box04buyButton.GetComponent<Button>().interactable = false;
            box04buyButton.GetComponent<Button>().image.color = Color.red;
            box04PriceText.color = Color.red;
        }
        else
        {
            box04buyButton.GetComponent<Button>().interactable = true;
            box04buyButton.GetComponent<Button>().image.color = Color.green;
            box04PriceText.color = Color.green;
        }

        if (_box04isOpen == 1)
        {
            box04buyButton.SetActive(false);
            box04selectButton.SetActive(true);
            box04PriceText.gameObject.SetActive(false);
        }

        // Reapplies the saved box choice now that the owned boxes' select buttons are active.
        SelectBox(_selectedBox);

        // Hearts 3 to 5 start red and disabled, so below each is enabled only when it is
        // affordable and the previous heart is owned. Heart 2 needs no reset because both of its
        // branches set every state.
        SetAllHeartsButtonsToDisable();

        if (heart02Price > _money)
        {
            heart02buyButton.GetComponent<Button>().interactable = false;
            heart02buyButton.GetComponent<Button>().image.color = Color.red;
            heart02PriceText.color = Color.red;
            
        }
        else
        {
            heart02buyButton.GetComponent<Button>().interactable = true;
            heart02buyButton.GetComponent<Button>().image.color = Color.green;
            heart02PriceText.color = Color.green;
        }

        // Example: _heartNumber 2, balance 100, heart03Price 50, heart04Price 60: heart 3 turns
        // green, while heart 4 stays red from the reset because heart 3 is not yet owned, although
        // it is affordable.
        if (heart03Price > _money)
        {
            heart03buyButton.GetComponent<Button>().interactable = false;
            heart03buyButton.GetComponent<Button>().image.color = Color.red;
            heart03PriceText.color = Color.red;
        }
        else if(_heartNumber >= 2)
        {
            heart03buyButton.GetComponent<Button>().interactable = true;
            heart03buyButton.GetComponent<Button>().image.color = Color.green;
            heart03PriceText.color = Color.green;
        }

        if (heart04Price > _money)
        {
            heart04buyButton.GetComponent<Button>().interactable = false;
            heart04buyButton.GetComponent<Button>().image.color = Color.red;
            heart04PriceText.color = Color.red;
        }
        else if (_heartNumber >= 3)
        {
            heart04buyButton.GetComponent<Button>().interactable = true;
            heart04buyButton.GetComponent<Button>().image.color = Color.green;
            heart04PriceText.color = Color.green;
        }

        if (heart05Price > _money)
        {
            heart05buyButton.GetComponent<Button>().interactable = false;
            heart05buyButton.GetComponent<Button>().image.color = Color.red;
            heart05PriceText.color = Color.red;
        }
        else if (_heartNumber >= 4)
        {
            heart05buyButton.GetComponent<Button>().interactable = true;
            heart05buyButton.GetComponent<Button>().image.color = Color.green;
            heart05PriceText.color = Color.green;
        }

        // Overrides affordability for owned hearts: labeled Bought, green, disabled, price hidden,
        // and the next heart's previous-heart note hidden. Because the checks use >=, a
        // _heartNumber of 4 applies the blocks for hearts 2, 3 and 4.
        if (_heartNumber >= 2)
        {
            heart02buyButton.GetComponent<Button>().interactable = false;
            heart02buyButton.GetComponentInChildren<Text>().text = "Bought";
            heart02buyButton.GetComponent<Button>().image.color = Color.green;
            heart02PriceText.gameObject.SetActive(false);
            heart03PreHeartNotBought.gameObject.SetActive(false);
        }

        if (_heartNumber >= 3)
        {
            heart03buyButton.GetComponent<Button>().interactable = false;
            heart03buyButton.GetComponentInChildren<Text>().text = "Bought";
            heart03buyButton.GetComponent<Button>().image.color = Color.green;
            heart03PriceText.gameObject.SetActive(false);
            heart04PreHeartNotBought.gameObject.SetActive(false);
        }

        if (_heartNumber >= 4)
        {
            heart04buyButton.GetComponent<Button>().interactable = false;
            heart04buyButton.GetComponentInChildren<Text>().text = "Bought";
            heart04buyButton.GetComponent<Button>().image.color = Color.green;
            heart04PriceText.gameObject.SetActive(false);
            heart05PreHeartNotBought.gameObject.SetActive(false);
        }

        if (_heartNumber >= 5)
        {
            heart05buyButton.GetComponent<Button>().interactable = false;
            heart05buyButton.GetComponentInChildren<Text>().text = "Bought";
            heart05buyButton.GetComponent<Button>().image.color = Color.green;
            heart05PriceText.gameObject.SetActive(false);
        }

        // The next step's price is HealthUpgradeMoney[currentHealthUpgrade + 1]: a balance below
        // it makes the button red and disabled, otherwise it is green and enabled. Both branches
        // show the next step's health amount.
        if(currentHealthUpgrade >= HealthUpgradeAmount.Length || _money < HealthUpgradeMoney[currentHealthUpgrade + 1])
        {
            healthNextUpgradeAmount.text = "Update to " + HealthUpgradeAmount[currentHealthUpgrade + 1] + " health";
            healthBuyButton.GetComponent<Button>().interactable = false;
            healthBuyButton.GetComponent<Button>().image.color = Color.red;
            healthPriceText.color = Color.red;
        }
        else
        {
            healthNextUpgradeAmount.text = "Update to " + HealthUpgradeAmount[currentHealthUpgrade + 1] + " health";
            healthBuyButton.GetComponent<Button>().interactable = true;
            healthBuyButton.GetComponent<Button>().image.color = Color.green;
            healthPriceText.color = Color.green;
        }

        // Runs after the affordability check and overrides it near the end of the table: with six
        // entries in HealthUpgradeAmount, steps 4 and above show the maximum message, hide the
        // price and lock the button.
        if (currentHealthUpgrade >= HealthUpgradeAmount.Length - 2)
        {
            healthNextUpgradeAmount.text = "you reached the maximum upgrades of the health";
            healthPriceText.gameObject.SetActive(false);
            healthBuyButton.GetComponent<Button>().interactable = false;
            healthBuyButton.GetComponent<Button>().image.color = Color.red;
            healthPriceText.color = Color.red;
        }

        // Levels use "<", so a price equal to the balance is affordable, as for the health upgrade.
        if(_money <  level02Price && _level02isOpen == 0)
        {
            level02SelectButton.GetComponent<Button>().interactable = false;
            level02buyButton.GetComponent<Button>().interactable = false;
            level02buyButton.GetComponent<Button>().image.color = Color.red;
            level02PriceText.color = Color.red;
        }
        else if(_level02isOpen == 0)
        {
            level02SelectButton.GetComponent<Button>().interactable = false;
            level02buyButton.GetComponent<Button>().interactable = true;
            level02buyButton.GetComponent<Button>().image.color = Color.green;
            level02PriceText.color = Color.green;
        }

        if (_money < level03Price && _level03isOpen == 0)
        {
            level03SelectButton.GetComponent<Button>().interactable = false;
            level03buyButton.GetComponent<Button>().interactable = false;
            level03buyButton.GetComponent<Button>().image.color = Color.red;
            level03PriceText.color = Color.red;
        }
        else if (_level03isOpen == 0)
        {
            level03SelectButton.GetComponent<Button>().interactable = false;
            level03buyButton.GetComponent<Button>().interactable = true;
            level03buyButton.GetComponent<Button>().image.color = Color.green;
            level03PriceText.color = Color.green;
        }

        if (_money < level04Price && _level04isOpen == 0)
        {
            level04SelectButton.GetComponent<Button>().interactable = false;
            level04buyButton.GetComponent<Button>().interactable = false;
            level04buyButton.GetComponent<Button>().image.color = Color.red;
            level04PriceText.color = Color.red;
        }
        else if (_level04isOpen == 0)
        {
            level04SelectButton.GetComponent<Button>().interactable = false;
            level04buyButton.GetComponent<Button>().interactable = true;
            level04buyButton.GetComponent<Button>().image.color = Color.green;
            level04PriceText.color = Color.green;
        }

        if (_money < level05Price && _level05isOpen == 0)
        {
            level05SelectButton.GetComponent<Button>().interactable = false;
            level05buyButton.GetComponent<Button>().interactable = false;
            level05buyButton.GetComponent<Button>().image.color = Color.red;
            level05PriceText.color = Color.red;
        }
        else if (_level05isOpen == 0)
        {
            level05SelectButton.GetComponent<Button>().interactable = false;
            level05buyButton.GetComponent<Button>().interactable = true;
            level05buyButton.GetComponent<Button>().image.color = Color.green;
            level05PriceText.color = Color.green;
        }

        // Ownership decides the select button: an opened level gets defaultBlue and becomes
        // selectable, with its buy button and price hidden; a locked one is red and disabled.
        if(_level02isOpen == 1)
        {
            level02SelectButton.GetComponent<Button>().image.color = defaultBlue;
            level02SelectButton.GetComponent<Button>().interactable = true;
            level02buyButton.SetActive(false);
            level02PriceText.gameObject.SetActive(false);
        }
        else
        {
            level02SelectButton.GetComponent<Button>().interactable = false;
            level02SelectButton.GetComponent<Button>().image.color = Color.red;
        }

        if (_level03isOpen == 1)
        {
            level03SelectButton.GetComponent<Button>().image.color = defaultBlue;
            level03SelectButton.GetComponent<Button>().interactable = true;
            level03buyButton.SetActive(false);
            level03PriceText.gameObject.SetActive(false);
        }
        else
        {
            level03SelectButton.GetComponent<Button>().interactable = false;
            level03SelectButton.GetComponent<Button>().image.color = Color.red;
        }

        if (_level04isOpen == 1)
        {
            level04SelectButton.GetComponent<Button>().image.color = defaultBlue;
            level04SelectButton.GetComponent<Button>().interactable = true;
            level04buyButton.SetActive(false);
            level04PriceText.gameObject.SetActive(false);
        }
        else
        {
            level04SelectButton.GetComponent<Button>().interactable = false;
            level04SelectButton.GetComponent<Button>().image.color = Color.red;
        }

        if (_level05isOpen == 1)
        {
            level05SelectButton.GetComponent<Button>().image.color = defaultBlue;
            level05SelectButton.GetComponent<Button>().interactable = true;
            level05buyButton.SetActive(false);
            level05PriceText.gameObject.SetActive(false);
        }
        else
        {
            level05SelectButton.GetComponent<Button>().interactable = false;
            level05SelectButton.GetComponent<Button>().image.color = Color.red;
        }


        // Rounds the balance to two decimals by formatting and parsing it back, so 10.456 becomes
        // "10.46" and then 10.46. Both conversions use the current culture, so the decimal
        // separator round-trips. The rounded value is only persisted by the next SaveAll.
        _money= (float)Convert.ToDouble(_money.ToString("F2"));
        moneyText.text = "$" +  _money.ToString();

        box02PriceText.text = "Price: " + box02Price.ToString() + "$";
        box03PriceText.text = "Price: " + box03Price.ToString() + "$";
        box04PriceText.text = "Price: " + box04Price.ToString() + "$";

        heart02PriceText.text = "Price: " + heart02Price.ToString() + "$";
        heart03PriceText.text = "Price: " + heart03Price.ToString() + "$";
        heart04PriceText.text = "Price: " + heart04Price.ToString() + "$";
        heart05PriceText.text = "Price: " + heart05Price.ToString() + "$";

        // Shows the next health step's cost, which is what BuyUpgradeHealth deducts after
        // incrementing.
        healthPriceText.text = "Price: " + HealthUpgradeMoney[currentHealthUpgrade + 1] + "$";

        level02PriceText.text = "Price: " + level02Price + "$";
        level03PriceText.text = "Price: " + level03Price + "$";
        level04PriceText.text = "Price: " + level04Price + "$";
        level05PriceText.text = "Price: " + level05Price + "$";

        // Runs last so the level select buttons already carry their locked or opened state;
        // SelectLevel then re-enables opened ones and disables the chosen level.
        SelectLevel(_selectedLevel);

        // From here on SelectBox and SelectLevel play the click sound, including when later
        // purchases call ShopLoad again.
        _isStart = true;
    }

    /// <summary>
    /// Baseline for hearts 3 to 5 before ShopLoad's affordability and ownership checks; heart 2 has
    /// no prerequisite and is left out.
    /// </summary>
    void SetAllHeartsButtonsToDisable()
    {
        heart03buyButton.GetComponent<Button>().interactable = false;
        heart03buyButton.GetComponent<Button>().image.color = Color.red;
        heart03PriceText.color = Color.red;

        heart04buyButton.GetComponent<Button>().interactable = false;
        heart04buyButton.GetComponent<Button>().image.color = Color.red;
        heart04PriceText.color = Color.red;

        heart05buyButton.GetComponent<Button>().interactable = false;
        heart05buyButton.GetComponent<Button>().image.color = Color.red;
        heart05PriceText.color = Color.red;
    }

    /// <summary>
    /// Plays the AudioSource on this GameObject; the button handlers call it first.
    /// </summary>
    public void PlayClickSound()
    {
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Moves the health button to menuOpenPosition while the boxes panel is shown and to
    /// menuClosePosition otherwise, keeping its x and z. The health panel goes menuHealthPosition
    /// below it, so an open position of 300 and an offset of 120 put it at y 180. It reads the
    /// panel's current state, so it belongs after OpenOrCloseBoxesMenu has toggled it.
    /// </summary>
    public void SetPanelsPosition()
    {
        if (boxesMenuImage.active)
        {
            healthButton.transform.position = new Vector3(healthButton.transform.position.x, menuOpenPosition, healthButton.transform.position.z);
            healthMenuImage.transform.position = new Vector3 (healthButton.transform.position.x, menuOpenPosition - menuHealthPosition, healthButton.transform.position.z);
        }
        else
        {
            healthButton.transform.position = new Vector3(healthButton.transform.position.x, menuClosePosition, healthButton.transform.position.z);
            healthMenuImage.transform.position = new Vector3 (healthButton.transform.position.x, menuClosePosition - menuHealthPosition, healthButton.transform.position.z);
        }
    }

    /// <summary>
    /// Activated before the scene load call in Play and BackToMainMenu.
    /// </summary>
    void TurnOnLoadingScreen()
    {
        loadingScreen.SetActive(true);
    }
}
