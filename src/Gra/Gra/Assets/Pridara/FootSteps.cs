using UnityEngine;

public class FootSteps : MonoBehaviour
{
    private CharacterController controller;
    // Start is called before the first frame update
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (controller.isGrounded) {
            // Above speed 2, a new step sound starts only after the previous clip finishes. Volume
            // and pitch vary on each step.
            if (controller.velocity.magnitude > 2 && !GetComponent<AudioSource>().isPlaying) {
                Debug.LogError("playing");
                GetComponent<AudioSource>().volume = Random.Range(0.8f, 1);
                GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.1f);
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
