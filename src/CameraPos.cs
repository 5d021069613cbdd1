using UnityEngine;

public class CameraPos : MonoBehaviour {
    // Start is called before the first frame update
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
        // Pins only the height to 7 every frame; x and z keep whatever other code sets.
        transform.position = new Vector3(transform.position.x, 7, transform.position.z);
    }
}
