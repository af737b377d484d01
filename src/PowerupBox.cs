using UnityEngine;

/// <summary>
/// The power-up box: the player touching it gets a power-up, and the box goes back to the
/// obstacle cache.
/// </summary>
public class PowerupBox : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (GameContext.Current.GameStage == GameStage.Playing && other.gameObject.tag.Equals("Player"))
        {
            ActionManager.Current.CollectPowerup();
            GameContext.Current.ObstaclesCache.KillObject(transform);
        }
    }
}
