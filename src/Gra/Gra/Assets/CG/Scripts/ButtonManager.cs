using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Handlers for UI buttons. Each scene name passed to LoadScene must be added to the build
/// settings.
/// </summary>
public class ButtonManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Restrat()
    {
        SceneManager.LoadScene("SampleScene");
    }

    public void Back()
    {
        SceneManager.LoadScene("Menu");
    }
    public void Tutorial()
    {
        SceneManager.LoadScene("Tutorial2");
    }
}
