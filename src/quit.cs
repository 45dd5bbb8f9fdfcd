using UnityEngine;

public class quit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag=="Player") {
            // Application.Quit has no effect inside the editor.
            Application.Quit();
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
