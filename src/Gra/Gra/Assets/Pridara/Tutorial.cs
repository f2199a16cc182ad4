using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }
    void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "Player") {
            // Visited is only ever set true here. Later contacts leave it unchanged.
            GetComponent<Animator>().SetBool("Visited", true);
        }
    }
}
