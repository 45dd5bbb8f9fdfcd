/*
 * Loads the scene named lvl1 whenever startgame is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour
{
    public void startgame()
    {
        SceneManager.LoadScene("lvl1");
    }
}
