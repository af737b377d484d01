/*
 * Switches an orb between lit and unlit renderers, shows its glow renderers only when lit, and
 * bursts 100 particles from its emitter on a short circuit.
 */
using UnityEngine;

public class LightningOrb : MonoBehaviour {
    public Renderer orbOn;
    public Renderer orbOff;
    public Renderer[] glow;
    public ParticleEmitter myParticleEmitter;
    private bool isOn;
    public void SetState(bool value) {
        isOn = value;
        orbOn.enabled = isOn;
        orbOff.enabled = !isOn;
        foreach (Renderer glowRenderer in glow) {
            glowRenderer.enabled = isOn;
        }
    }
    public void ShortCircuit() {
        myParticleEmitter.Emit(100);
    }
}
