public class AcceleratorArrow : UnityEngine.MonoBehaviour {
    public UnityEngine.Renderer arrowOn;
    public UnityEngine.Renderer arrowOff;
    private bool isOn;
    public AcceleratorArrow() {
    }
    public void Init() {
        arrowOn.enabled = isOn;
        arrowOff.enabled = !isOn;
    }
    /// <summary>
    /// Flips between the lit and unlit arrow; exactly one of the two renderers is ever enabled
    /// after Init or Toggle.
    /// </summary>
    public void Toggle() {
        isOn = !isOn;
        arrowOn.enabled = isOn;
        arrowOff.enabled = !isOn;
    }
}
