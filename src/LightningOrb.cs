public class LightningOrb : UnityEngine.MonoBehaviour {
    public UnityEngine.Renderer orbOn;
    public UnityEngine.Renderer orbOff;
    public UnityEngine.Renderer[] glow;
    public UnityEngine.ParticleEmitter myParticleEmitter;
    private bool isOn;
    public LightningOrb() {
    }
    /// <summary>
    /// The on and off orb renderers always show opposite states, and the glow follows the on state.
    /// </summary>
    public void SetState(bool value) {
        isOn = value;
        orbOn.enabled = isOn;
        orbOff.enabled = !isOn;
        foreach (UnityEngine.Renderer glowRenderer in glow) {
            glowRenderer.enabled = isOn;
        }
    }
    public void ShortCircuit() {
        myParticleEmitter.Emit(100);
    }
}
