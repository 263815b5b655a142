/*
 * Title start button callback: plays the button sound and loads New_Stage0, ignoring every click
 * after the first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Start_title : MonoBehaviour
{
    private bool firstPush;
    public void PressStart()
    {
        if (!firstPush)
        {
            AudioController.instance.PlayButton();
            SceneManager.LoadScene("New_Stage0");
            firstPush = true;
        }
    }
}
