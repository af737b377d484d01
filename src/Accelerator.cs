using UnityEngine;

/// <summary>
/// The accelerator obstacle: the player riding through it is boosted and its arrows light.
/// </summary>
public class Accelerator : MonoBehaviour
{
    public AcceleratorArrow[] arrows;

    public void Init()
    {
        foreach (AcceleratorArrow arrow in arrows)
        {
            arrow.Init();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (GameContext.Current.GameStage == GameStage.Playing && other.gameObject.tag.Equals("Player"))
        {
            GameContext.Current.Bike.Accelerate();
            ActionManager.Current.UseAccelerator();
            foreach (AcceleratorArrow arrow in arrows)
            {
                arrow.Toggle();
            }
        }
    }
}
