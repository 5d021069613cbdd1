/*
 * Drives the main menu. Start restores the sound and vibration toggles from PlayerPrefs and picks
 * the first screen. Escape steps back from a sub-screen to home, or quits from home. Level choice
 * is split in two: LevelPaly records the target scene name and shows an ad, and PlaySelectedLevel
 * then opens LoadScene. The toggles mirror their state into static fields, so other scripts can
 * read them without a reference.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public GameObject SettingScreen;
    public GameObject homeScreen;
    public GameObject levelScreen;
    public GameObject jetpackSelction;
    static bool SoundPlay ;
    public static bool VibrationPlay;
    public static float musicv = 1.0f;
    public Button vibrationButton;
    public Button SoundButton;
    public Sprite SoundOnSprite, SoundOffSprite;
     /// <summary>
     /// Set by GameController.LoadlistView before it returns to the menu, and read once in Start.
     /// </summary>
     public static bool ListView;
    void Start()
    {

        // This gives a default target, so PlaySelectedLevel loads level1 if no level was chosen.
        LoadSceneAsync.sceneToLoad = "level1";
        if (!PlayerPrefs.HasKey("TotalCoin"))
        {
            PlayerPrefs.SetInt("TotalCoin", 0);
        }

        // Only a stored value of exactly 1 counts as on. A missing key reads as 0, so on first
        // launch sound shows as off.
        if (PlayerPrefs.GetFloat("SystemVol") == 1)
        {
            SoundPlay = true;
            SoundButton.GetComponent<Image>().sprite = SoundOnSprite;
        }
        else
        {
             SoundPlay = false;
             SoundButton.GetComponent<Image>().sprite = SoundOffSprite;
        }

        if (PlayerPrefs.GetFloat("Vibration") == 1 )
        {
            VibrationPlay = true;
            // The vibration button reuses the sound on and off sprites.
            vibrationButton.GetComponent<Image>().sprite = SoundOnSprite;
        }
        else
        {
            VibrationPlay = false;
            vibrationButton.GetComponent<Image>().sprite = SoundOffSprite;
        }
        if (ListView)
        {
            homeScreen.SetActive(false);
            jetpackSelction.SetActive(true);
            // The flag is cleared straight away, so later visits to the menu open on the home
            // screen.
            ListView = false;
        }
        else
        {
            homeScreen.SetActive(true);
            jetpackSelction.SetActive(false);
        }
    }

    void Update()
    {
        // Set every frame to keep the device screen from dimming while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // GetKeyDown fires only on the frame the key goes down, so one press closes one screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SettingScreen.activeInHierarchy)
            {
                SettingScreen.SetActive(false);
                homeScreen.SetActive(true);
            }
            else if (levelScreen.activeInHierarchy)
            {
               
                levelScreen.SetActive(false);

                homeScreen.SetActive(true);

            }
            else if (jetpackSelction.activeInHierarchy)
            {
                jetpackSelction.SetActive(false);

                homeScreen.SetActive(true);
            }
            
            else
            {
                Debug.Log("This working");
                Application.Quit();
            }
        }
    }

    public void LevelPaly(string name)
    {
        SoundManager.acInstance.PlayButtonClick();
        LoadSceneAsync.sceneToLoad = name;
        EasyMobile.AdManager.ShowInterstitialAd();
    }
    public void PlaySelectedLevel()
    {
        SceneManager.LoadSceneAsync("LoadScene");
    }

    public void FirstFun()
    {

        // When the SoundManager's IsIntro is false, the game goes through LoadScene to Intro.
        // Otherwise the level screen opens in place of home.
        if (!GameObject.Find("SoundManager").GetComponent<SoundManager>().IsIntro)
        {
            SceneManager.LoadSceneAsync("LoadScene");
            LoadSceneAsync.sceneToLoad = "Intro";

        }
        else
        {
            homeScreen.SetActive(false);
            levelScreen.SetActive(true);
        }
    }



    public void SoundButtonFun()
    {
        Debug.Log("Sound Play  : " + SoundPlay);
        // The in-memory flag is flipped first, and then PlayerPrefs and the sprite are made to
        // match the new value.
        SoundPlay = !SoundPlay;

        if (SoundPlay)
        {
            PlayerPrefs.SetFloat("SystemVol", 1);
            SoundButton.GetComponent<Image>().sprite = SoundOnSprite;
        }
        else
        {
            SoundButton.GetComponent<Image>().sprite = SoundOffSprite;
            PlayerPrefs.SetFloat("SystemVol", 0);
        }
    }

    
   public void VirationButtonFun()
    {
        Debug.Log("Vibration play  : " + VibrationPlay);
        VibrationPlay = !VibrationPlay;
        if (VibrationPlay)
        {
            PlayerPrefs.SetFloat("Vibration", 1);
            vibrationButton.GetComponent<Image>().sprite = SoundOnSprite;
        }
        else
        {
            PlayerPrefs.SetFloat("Vibration", 0);
            vibrationButton.GetComponent<Image>().sprite = SoundOffSprite;
        }
    }


   public void buttonClickFun()
   {
       SoundManager.acInstance.PlayButtonClick();
   }

   public void showAds()
   {
       EasyMobile.AdManager.ShowInterstitialAd();
   }

}
