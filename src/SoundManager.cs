/*
 * Stores the most recently awoken instance in acInstance and reads whether IsIntro was saved as 1.
 * In the Intro scene it saves the flag only after reading it, so IsIntro is false there the first
 * time. Button clicks play at the saved SystemVol.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {
    public static SoundManager acInstance;

    public AudioClip ButtonClick;

    // False until the intro has been played once; kept in PlayerPrefs.
    public bool IsIntro;

    private AudioSource audioSource;

    private void Awake() {
        acInstance = this;
        audioSource = GetComponent<AudioSource>();
        IsIntro = PlayerPrefs.GetInt("IsIntro") == 1;
        if (SceneManager.GetActiveScene().name == "Intro") {
            PlayerPrefs.SetInt("IsIntro", 1);
        }
    }

    public void PlayButtonClick() {
        audioSource.volume = PlayerPrefs.GetFloat("SystemVol");
        audioSource.PlayOneShot(ButtonClick);
    }
}
