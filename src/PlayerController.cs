using UnityEngine;

public class PlayerController : MonoBehaviour {
    // Set by the countdown, cleared by the opponents when a level loads.
    public static bool GameStart;

    public bool GameComplete;

    private void OnTriggerEnter(Collider other) {
        // The finish line only counts once the race has started.
        if (GameStart && other.gameObject.tag == "Finish") {
            GameComplete = true;
        }
    }
}
