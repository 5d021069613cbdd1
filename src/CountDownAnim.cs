using UnityEngine;

public class CountDownAnim : MonoBehaviour {
    // Start is called before the first frame update
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
    }

    /// <summary>
    /// Sets the start flag, then removes the parent and this object with it.
    /// </summary>
    public void Fun() {
        PlayerController.GameStart = true;
        Destroy(transform.parent.gameObject);
    }
}
