/*
 * Handles the main menu buttons for play, quit, options, mute and resetting saved progress, all of
 * which is kept in PlayerPrefs. ResetAll writes the starting money, box and level unlocks,
 * selections and health, and Awake runs it once on first launch. Play, Exit and the options toggle
 * play the click sound from this object's AudioSource first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    public GameObject optionsPanel;
    public GameObject volumeCheckbox;
    public GameObject loadingScreen;

    void Awake()
    {
        // GetInt returns 0 for a key that was never written, so a fresh install reads 0. Storing 1
        // before the reset makes it run only once.
        if(PlayerPrefs.GetInt("IsFirstTime") == 0)
        {
            PlayerPrefs.SetInt("IsFirstTime", 1);
            ResetAll();
        }
    }

    public void Play()
    {
        PlayClickSound();
        TurnOnLoadingScreen();
        // Loads the scene at build index 1, so the build scene order must keep the shop scene
        // there.
        Application.LoadLevel(1);
    }

    public void Exit()
    {
        PlayClickSound();
        TurnOnLoadingScreen();
        Application.Quit();
    }

    public void ResetAll()
    {
        PlayerPrefs.SetFloat("PlayerMoney", 0);
        PlayerPrefs.SetInt("Box02isOpen", 0);
        PlayerPrefs.SetInt("Box03isOpen", 0);
        PlayerPrefs.SetInt("Box04isOpen", 0);
        PlayerPrefs.SetInt("SelectedBox", 1);
        PlayerPrefs.SetInt("HeartNumber", 1);
        PlayerPrefs.SetFloat("HealthAmount", 0.1f);
        PlayerPrefs.SetInt("CurrentHealthUpgrade", 0);
        PlayerPrefs.SetInt("SelectedLevel", 1);
        PlayerPrefs.SetInt("Level02isOpen", 0);
        PlayerPrefs.SetInt("Level03isOpen", 0);
        PlayerPrefs.SetInt("Level04isOpen", 0);
        PlayerPrefs.SetInt("Level05isOpen", 0);
        GetComponent<AudioSource>().Play();
    }

    public void PlayClickSound()
    {
        GetComponent<AudioSource>().Play();
    }

    public void OpenOrCloseOptionsPanel()
    {
        PlayClickSound();
        optionsPanel.SetActive(!optionsPanel.active);
    }

    public void MuteVolume()
    {
        // Works as a global on/off switch. Zero becomes full volume 1, and any other value, such
        // as 0.5, becomes 0.
        if(AudioListener.volume == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    private void TurnOnLoadingScreen()
    {
        loadingScreen.SetActive(true);
    }
}
