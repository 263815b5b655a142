/*
 * Swaps between a settings panel and a back panel from UI button callbacks, with a click sound.
 * Each button does nothing while its public flag is true.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
    public bool settingPush;
    public bool backPush;
    public GameObject settingScreen;
    public GameObject backScreen;
    public void PressSetting()
    {
        if (!settingPush)
        {
            AudioController.instance.PlayButton();
            settingScreen.SetActive(true);
            backScreen.SetActive(false);
        }
    }
    public void PressBack()
    {
        if (!backPush)
        {
            AudioController.instance.PlayButton();
            settingScreen.SetActive(false);
            backScreen.SetActive(true);
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
