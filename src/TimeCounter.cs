/*
 * Resets the shared countdown to LevelTime when a level starts. Once GameStart is set, it
 * subtracts each frame's game time, clamped at 0, and publishes the truncated whole seconds and
 * the timeout flag.
 */
using UnityEngine;

public class TimeCounter : MonoBehaviour {
    // Whole seconds left.
    public static int TimeleftCount;
    public static bool TimeOutGame;

    public float LevelTime = 60.0f;

    private float timeLeft;

    private void Start() {
        timeLeft = LevelTime;
        TimeleftCount = (int)timeLeft;
        TimeOutGame = false;
    }

    // Counts down only once the race has started.
    private void Update() {
        if (PlayerController.GameStart && !TimeOutGame) {
            timeLeft = System.Math.Max(timeLeft - Time.deltaTime, 0);
            TimeleftCount = (int)timeLeft;
            TimeOutGame = timeLeft == 0;
        }
    }
}
