using UnityEngine;

public class Prisoner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // range
    public float inRange = 2f;
    public GameObject Player;

    // Update is called once per frame
    void Update()
    {
        // GetUp is set every frame, so it follows the player's distance and resets once they move
        // beyond inRange.
        if (Vector3.Distance(Player.transform.position, transform.position) < inRange) {
            GetComponent<Animator>().SetBool("GetUp", true);
        } else {
            GetComponent<Animator>().SetBool("GetUp", false);
        }
    }

    void OnDrawGizmosSelected() {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, inRange);
    }
}
