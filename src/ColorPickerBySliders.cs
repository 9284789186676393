/*
 * Every frame, rebuilds an opaque color from three sliders, one per RGB channel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPickerBySliders : MonoBehaviour {
    public Color color;

    public Slider redSlider, greenSlider, blueSlider;

    public void Update () {
        color = new Color (redSlider.value, greenSlider.value, blueSlider.value);
    }
}
