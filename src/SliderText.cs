/*
 * Each frame, writes a parent Slider's value into a Text label as value/maxValue, for example
 * 3/10.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderText : MonoBehaviour
{
    private Slider ParentSlider;
    private Text ThisText;

    void Start()
    {
        // GetComponentInParent also checks this object itself, and it needs a Text component on
        // the same object.
        ParentSlider = GetComponentInParent<Slider>();
        ThisText = GetComponent<Text>();
    }

    void Update()
    {
        ThisText.text = ParentSlider.value + "/" + ParentSlider.maxValue;
    }
}
