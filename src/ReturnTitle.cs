/*
 * Loads the title scene, clears the pause flag and restores the time scale; firstPush makes every
 * later press do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnTitle : MonoBehaviour
{
    bool firstPush = false;
    public void PressReturnTitle()
    {
        if (!firstPush)
        {
            AudioController.instance.PlayButton();
            SceneManager.LoadScene("title");
            TimeStoper.hasPoue = false;
            Time.timeScale = 1;
            firstPush = true;
        }
    }
}
