/*
 * Shows one of two renderers as an on or off arrow; Init applies the stored state and Toggle flips
 * it.
 */
using UnityEngine;

public class AcceleratorArrow : MonoBehaviour {
    public Renderer arrowOn;
    public Renderer arrowOff;
    private bool isOn;
    public void Init() {
        arrowOn.enabled = isOn;
        arrowOff.enabled = !isOn;
    }
    public void Toggle() {
        isOn = !isOn;
        arrowOn.enabled = isOn;
        arrowOff.enabled = !isOn;
    }
}
