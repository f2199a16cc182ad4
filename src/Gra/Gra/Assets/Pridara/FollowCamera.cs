using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    public Camera eyes;

    // Start is called before the first frame update
    public Camera follow;
    /// <summary>
    /// Exactly one camera renders at start, and pressing C swaps which one.
    /// </summary>
    void Start()
    {
        follow.enabled = true;
        eyes.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            follow.enabled = !follow.enabled;
            eyes.enabled = !eyes.enabled;
        }
    }
}
