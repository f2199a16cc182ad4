/*
 * Moves a CharacterController player from axis input and turns it with horizontal mouse motion.
 * The walk animation and the footstep AudioSource follow whether the controller reports any
 * velocity. Touching an "Enemy"-tagged object starts the death animation and loads the gameOver
 * scene two seconds later. Update relies on Start having cached the Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_animator = GetComponent<Animator>();
        Cursor.lockState = CursorLockMode.Locked;

    }
    void Update()
    {
        Vector3 dir = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));

        Vector2 mouseInput;
        
        mouseInput = new Vector2(Input.GetAxis("Mouse X") * sensitivity, Input.GetAxis("Mouse Y") * sensitivity);
        mouseInput.y = Mathf.Clamp(mouseInput.y, -40f, 40f);

        transform.Rotate(0, mouseInput.x, 0);

        // The input is scaled by deltaTime and m_Speed, then rotated into facing space: full
        // forward input at 60 fps and speed 5 gives about 0.083 units per frame along the player's
        // forward direction.
        GetComponent<CharacterController>().Move(transform.rotation*new Vector3(dir.x* Time.deltaTime * m_Speed, 0, dir.z* Time.deltaTime * m_Speed));
        if(GetComponent<CharacterController>().velocity.magnitude>0){
            m_animator.SetBool("startWalking", true);
    
                if (!GetComponent<AudioSource>().isPlaying){
                    GetComponent<AudioSource>().Play();
                }
       }
       else{
            m_animator.SetBool("startWalking", false);
       }
    }

    void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "Enemy") {
            m_animator.SetTrigger("Dead");
            // Invoke finds the method by its name, so this string must match DelayLoadScene
            // exactly.
            Invoke("DelayLoadScene", 2f);
        }
    }
    private void DelayLoadScene() {
        SceneManager.LoadScene("gameOver");
    }
    public Camera eyes;
    private Rigidbody m_Rigidbody;
    private Animator m_animator;
    public float m_Speed = 5f;

    public float minimumX = -90f;
    public float maximumX = 90f;

    public float minimumY = -90f;
    public float maximumY = 90f;

    public float sensitivity;
}
