using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same as SliderSencitive, for the Y axis.
/// </summary>
public class SliderSensitivityY : MonoBehaviour
{
    private Slider sensiSlider;
    // Start is called before the first frame update
    void Start()
    {
        sensiSlider = GetComponent<Slider>();
        sensiSlider.maxValue = DOOMoperate.max;
        sensiSlider.minValue = DOOMoperate.min;
        sensiSlider.value = DOOMoperate.sensitivity_y;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Sensitivity_Y()
    {
        DOOMoperate.sensitivity_y = sensiSlider.value;
        Debug.Log(DOOMoperate.sensitivity_y);
    }
}
