/*
 * Escape pauses the game by showing backG and setting timeScale to 0, unless the player has died
 * or the game is already paused; PushBackButton undoes both.
 */
using UnityEngine;

public class TimeStoper : MonoBehaviour
{
    public GameObject backG;
    public static bool hasPoue;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !DOOMoperate.hasDied && !hasPoue)
        {
            AudioController.instance.PlayButton();
            backG.SetActive(true);
            hasPoue = true;
            Time.timeScale = 0;
        }
    }
    public void PushBackButton()
    {
        AudioController.instance.PlayButton();
        backG.SetActive(false);
        hasPoue = false;
        Time.timeScale = 1;
    }
}
