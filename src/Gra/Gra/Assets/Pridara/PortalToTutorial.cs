using UnityEngine;
using UnityEngine.SceneManagement;
public class PortalToTutorial : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
            /// <summary>
            /// Any collider entering this trigger loads Tutorial, whatever its tag.
            /// </summary>
            void OnTriggerEnter(Collider other)
    {
        
       SceneManager.LoadScene("Tutorial");    
    }
}
