using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds a slider to the static X sensitivity, using the limits from DOOMoperate.
/// </summary>
public class SliderSencitive : MonoBehaviour
{
    private Slider sensiSlider;
    // Start is called before the first frame update
    void Start()
    {
        sensiSlider = GetComponent<Slider>();
        sensiSlider.maxValue = DOOMoperate.max;
        sensiSlider.minValue = DOOMoperate.min;
        // The slider is set up from the static value, so it shows the sensitivity carried over
        // from before.
        sensiSlider.value = DOOMoperate.sensitivity_x;
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Meant to be hooked to the slider's change event.
    /// </summary>
    public void Sensitivity_X()
    {
        DOOMoperate.sensitivity_x = sensiSlider.value;
    }
}
