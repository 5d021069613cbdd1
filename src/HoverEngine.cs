using UnityEngine;

public class HoverEngine : MonoBehaviour {
    // The height the body hovers at; ControlHight raises and drops it.
    public static float MaxHeight;

    [SerializeField]
    private float climbSpeed = 5.0f;

    // Update is called once per frame
    private void Update() {
        Vector3 target = new Vector3(transform.position.x, MaxHeight, transform.position.z);
        transform.position = Vector3.MoveTowards(transform.position, target, climbSpeed * Time.deltaTime);
    }
}
