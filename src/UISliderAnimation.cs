using UnityEngine;

/// <summary>
/// A bar that runs from one value to another: Set starts it at the first value and it moves to
/// the second at speed (the whole bar a second at speed 1).
/// </summary>
public class UISliderAnimation : MonoBehaviour
{
    public UISlider slider;
    public float speed = 1f;
    private float m_fTarget;

    public void Set(float from, float to)
    {
        slider.sliderValue = from;
        m_fTarget = to;
    }

    void Update()
    {
        if (slider != null && slider.sliderValue != m_fTarget)
        {
            float step = speed * Time.deltaTime;
            float delta = m_fTarget - slider.sliderValue;
            slider.sliderValue = Mathf.Abs(delta) <= step ? m_fTarget : slider.sliderValue + Mathf.Clamp(delta, -step, step);
        }
    }
}
