using UnityEngine;
using UnityEngine.SceneManagement;

public class starter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Loads the scene named "Menu" as soon as this starts.
        SceneManager.LoadScene("Menu");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
