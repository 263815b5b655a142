/*
 * Start button callback that loads New_Stage2; firstPush makes every later click do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Stage2 : MonoBehaviour
{
    private bool firstPush;
    public void PressStart()
    {
        if (!firstPush)
        {
            SceneManager.LoadScene("New_Stage2");
            firstPush = true;
        }
    }
}
