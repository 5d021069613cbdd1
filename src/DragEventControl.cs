using UnityEngine;
using UnityEngine.Events;

public class DragEventControl : MonoBehaviour {
    public UnityEvent OnButtonHeld;

    private bool pressed;
    // Start is called before the first frame update

    private void Start() {
    }

    public void SetPressed(bool value) {
        pressed = value;
    }

    // Update is called once per frame
    private void Update() {
        // Fires every frame, not once per press, until SetPressed(false) is called.
        if (pressed) {
            OnButtonHeld.Invoke();
        }
    }
}
