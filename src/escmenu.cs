/*
 * Escape toggles a pause flag that freezes time and shows a darkening overlay. The bracket keys
 * load the previous or next scene in build order, and resume, quit and restartlvl are there for
 * buttons to call. The flag is applied every frame, so resume clearing it takes effect on the next
 * Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class escmenu : MonoBehaviour
{
    // Start is called before the first frame update
    Canvas darkencanv;
    GameObject darken;
    bool pause;
    GameObject scenecamera;
    void Start()
    {
        scenecamera = GameObject.Find("Main Camera");
        darkencanv = GetComponentInChildren(typeof(Canvas)) as Canvas;
        darken = GameObject.Find("darkC");
        darken.SetActive(true);
        darkencanv.renderMode = RenderMode.ScreenSpaceCamera;
        darkencanv.worldCamera = scenecamera.GetComponent(typeof(Camera)) as Camera;
        darkencanv.planeDistance = 5;
        pause = false;
        darken.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            pause = !pause;   
        }
        if (Input.GetKeyDown("["))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        }
        if (Input.GetKeyDown("]"))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        if (pause)
        {
            // A time scale of zero makes Time.deltaTime zero, which halts the deltaTime-driven
            // motion in the other scripts.
            Time.timeScale = 0;
            darken.SetActive(true);
        }
        else {
            Time.timeScale = 1;
            darken.SetActive(false);
        }
    }
    public void resume()
    {
        pause = false;
    }
    public void quit()
    {
        Application.Quit();
    }
    public void restartlvl()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
