/*
 * Runs the in-level flow: Escape opens an exit prompt, and finishing the level shows a completion
 * screen and saves progress and coins. Update watches both each frame, and the public handlers
 * resume, restart or leave the level. Showing any overlay sets Time.timeScale to 0, and every
 * handler that leaves the level sets it back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using EasyMobile;

public class GameController : MonoBehaviour
{
    public GameObject ExitScreen;
    public GameObject CompleteSreen;
    public GameObject failedScreen;
    public GameObject ContinueScreen;
    public GameObject PauseScreen;
    private void Awake()
    {

    }
    public bool OnlyOnce;
    void Start()
    {

        OnlyOnce = true;
       
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            if (SceneManager.GetActiveScene().name != "MainScene")
            {
                // The exit prompt opens only when no other overlay is showing, so it never stacks
                // on the complete, failed, continue or pause screens.
                if (!CompleteSreen.activeInHierarchy && !failedScreen.activeInHierarchy &&
               !ContinueScreen.activeInHierarchy && !PauseScreen.activeInHierarchy)
                {
                    if (Camera.main.isActiveAndEnabled)
                    {
                        ExitScreen.SetActive(true);
                        Time.timeScale = 0;

                    }
                }
            }
           
        }
      

        PlayerController player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        if (player.GameComplete)
        {
            Debug.Log("its Working more");
            if (!TimeCounter.TimeOutGame)
            {
                // OnlyOnce is set to true in Start and cleared after the reward, so each scene
                // load pays out at most once even though GameComplete stays true.
                if (OnlyOnce)
                {
                    Time.timeScale = 0;
                    CompleteSreen.SetActive(true);
                    Debug.Log("Loaded Level   : " + Application.loadedLevel);
                    // LevelClear only ever rises. For example, replaying build index 3 after
                    // clearing index 5 leaves it at 5.
                    if (Application.loadedLevel > PlayerPrefs.GetInt("LevelClear"))
                    {
                        PlayerPrefs.SetInt("LevelClear", Application.loadedLevel);
                    }

                    // The reward is 20 per second left plus 1000. With 15 seconds left, 15*20+1000
                    // adds 1300 to TotalCoin.
                    PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + ((TimeCounter.TimeleftCount*20)+1000));
                    OnlyOnce = false;
                   
                      
                }

            }
        }

    }

    public void Yes()
    {
        SceneManager.LoadSceneAsync("MainScene");
        // Time.timeScale stays set across scene loads, so it must go back to 1 or the next scene
        // would start frozen.
        Time.timeScale = 1;
    }
    public void ReStart()
    {
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1;
        SoundManager.acInstance.PlayButtonClick();
    }

    public void ReSume()
    {
        Time.timeScale = 1;
        SoundManager.acInstance.PlayButtonClick();
    }
    public void Pause()
    {
        Time.timeScale = 0;
        SoundManager.acInstance.PlayButtonClick();
    }

    public void LoadScene(string name)
    {
        LoadSceneAsync.sceneToLoad = name;
        // The target name is stored in the static field before the switch to the intermediate
        // LoadScene.
        SceneManager.LoadScene("LoadScene");
        Time.timeScale = 1;
        SoundManager.acInstance.PlayButtonClick();
        AdManager.ShowInterstitialAd();
    }
    public void LoadlistView()
    {
        LoadSceneAsync.sceneToLoad = "MainScene";
        SceneManager.LoadScene("LoadScene");
        // The static flag makes GamePlay.Start open the jetpack selection instead of the home
        // screen.
        GamePlay.ListView = true;
        Time.timeScale = 1;
        SoundManager.acInstance.PlayButtonClick();
        AdManager.ShowInterstitialAd();

    }
}
