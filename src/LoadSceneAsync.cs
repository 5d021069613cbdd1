using UnityEngine;
using UnityEngine.SceneManagement;

// The loading scene's one script.
public class LoadSceneAsync : MonoBehaviour {
    public static string sceneToLoad;

    private void Start() {
        SceneManager.LoadSceneAsync(sceneToLoad);
    }
}
