/*
 * Spins an arc and an outer orb around a pivot at 90 degrees per second, in a random direction
 * from a random start angle. The inner orb stays fixed at the centre.
 */
using UnityEngine;

public class RotatingElectricWall : BaseElectricWall
{
    static Vector3 SPEED = new Vector3(0, 90, 0);
    
    public Transform	pivotTransform;
    
    int dir;
    
    public override void Init()
    {
        base.Init();
        
        // The integer Range excludes its maximum and so returns −1 or 0. Mapping 0 to 1 makes each
        // direction equally likely.
        dir = UnityEngine.Random.Range(-1, 1);
        if (dir == 0)
        {
            dir = 1; 
        }
        
        arkTransforms[0].parent = pivotTransform;
        // The arc sits 3 units out, halfway between the centre orb and the outer orb at 6.
        arkTransforms[0].localPosition = new Vector3(3, 0);
        arks[0].IsActive = true;
        arks[0].lookAtCamera = false;
        
        orbTransforms[0].localPosition = Vector3.zero;
        orbs[0].SetState(true);
        orbTransforms[1].parent = pivotTransform; 
        orbTransforms[1].localPosition = new Vector3(6, 0);
        orbs[1].SetState(true);
        
        pivotTransform.eulerAngles = new Vector3(0, UnityEngine.Random.Range(0f, 360f), 0);
    }
    
    protected override void CustomUpdate()
    {
        pivotTransform.Rotate(dir * SPEED * Time.deltaTime);
        // The outer orb's world rotation is reset every frame so it does not turn along with the
        // pivot.
        orbTransforms[1].eulerAngles = Vector3.zero;
    }
}
