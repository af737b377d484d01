/*
 * Handles trigger hits on an electric wall. A projectile is destroyed and shorts out and disables
 * the parent wall, whether or not the wall is active. A player touching an active wall is killed,
 * with the wall's type name passed as the cause, and the wall then shorts out and disables.
 */
using UnityEngine;

public class ElectricWallCollider : MonoBehaviour
{
    public BaseElectricWall		parentWall;
    
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Projectile"))
        {
            Destroy(other.gameObject);
            
            // The shared orbs array of the wall is walked, so every orb the wall created shorts
            // out.
            foreach(LightningOrb orb in parentWall.orbs)
            {
                orb.ShortCircuit();
            }
            
            parentWall.Disable();
        }
        
        if (parentWall.IsActive && other.gameObject.tag.Equals("Player"))
        {
            // game over
            GameContext.Current.Bike.KillMe(parentWall.GetType().ToString());
            
            foreach(LightningOrb orb in parentWall.orbs)
            {
                orb.ShortCircuit();
            }
            
            parentWall.Disable();
        }
    }
}
