// Stand-in for the CrossPlatformInput standard asset: its keyboard fallback, no virtual joystick.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput;

public static class CrossPlatformInputManager {
    // "Vertical" is +1 while UpArrow is held, -1 while DownArrow is held, else 0.
    public static float GetAxis(string name) {
        if (name != "Vertical") {
            return 0;
        }
        return Input.GetKey(KeyCode.UpArrow) ? 1 : Input.GetKey(KeyCode.DownArrow) ? -1 : 0;
    }
}
