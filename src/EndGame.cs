/*
 * Plays the button sound, then quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGame : MonoBehaviour
{
    public void PushEnd()
    {
        AudioController.instance.PlayButton();
        Application.Quit();
    }
}
