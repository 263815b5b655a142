/*
 * Applies the BGM and SE mixer volumes from the statics on Start. Slider callbacks set the mixer,
 * then read the value back into the statics so the next scene restores it.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class VolSlider : MonoBehaviour
{
    [SerializeField] AudioMixer audioMixer;

    public static float bgmAmount;
    public static float seAmount;

    void Start()
    {
        audioMixer.SetFloat("BGMVol", bgmAmount);
        audioMixer.SetFloat("SEVol", seAmount);
    }
    public void SetBGM(float volume)
    {
        audioMixer.SetFloat("BGMVol", volume);
        audioMixer.GetFloat("BGMVol", out bgmAmount);
    }

    public void SetSE(float volume)
    {
        audioMixer.SetFloat("SEVol", volume);
        audioMixer.GetFloat("SEVol", out seAmount);
    }
}
