/*
 * Slides an arc and its two orbs back and forth between −LANE2_CENTER and +LANE2_CENTER at 10
 * units per second. It starts from a random position and direction and pauses 0.3 seconds at each
 * end. Movement stops while paused or disabled.
 */
using UnityEngine;
using System.Collections;

public class SlidingElectricWall : BaseElectricWall
{
    static Vector3 SPEED = new Vector3(10, 0, 0);
    
    const float PAUSE = 0.3f;
    
    public Transform	slider;
    
    int		dir = -1;
    bool	isPaused;
    
    public override void Init()
    {
        base.Init();
        
        arkTransforms[0].parent = slider;
        arkTransforms[0].localPosition = Vector3.zero;
        arks[0].IsActive = true;
        
        orbTransforms[0].parent = slider;
        // The orbs sit 2.6 units either side of the arc, and all three move together on the
        // slider.
        orbTransforms[0].localPosition = new Vector3(-2.6f, 0f, 0f);
        orbs[0].SetState(true);
        orbTransforms[1].parent = slider; 
        orbTransforms[1].localPosition = new Vector3(2.6f, 0f, 0f);
        orbs[1].SetState(true);
        
        // The start position spans the same ±LANE2_CENTER range that the slider bounces within.
        slider.localPosition = new Vector3(UnityEngine.Random.Range(-GameSettings.LANE2_CENTER, GameSettings.LANE2_CENTER), 0f, 0f);
        
        // The integer Range returns −1 or 0, and 0 becomes 1, giving an even chance of either
        // starting direction.
        dir = UnityEngine.Random.Range(-1, 1);
        if (dir == 0)
        {
            dir = 1; 
        }
    }
    
    protected override void CustomUpdate()
    {
        if (isPaused || IsDisabled)
        {
            return; 
        }
        
        // The slider can overshoot a bound by up to one frame's step before the checks below flip
        // its direction.
        slider.Translate(SPEED * Time.deltaTime * dir);
        
        if (dir > 0)
        {
            if (slider.localPosition.x > GameSettings.LANE2_CENTER)
            {
                // change direction to negative
                dir = -1;
                StartCoroutine("Pause");
            }
        }
        
        // This check is separate from the one above, but after a flip at the right end x is still
        // positive, so it cannot flip back in the same frame.
        if (dir < 0)
        {
            if (slider.localPosition.x < -GameSettings.LANE2_CENTER)
            {
                // change direction to positive
                dir = 1;
                StartCoroutine("Pause");
            }
        }
    }
    
    IEnumerator Pause()
    {
        // While this flag is set, CustomUpdate returns early, which holds the slider at the end it
        // reached.
        isPaused = true;
        yield return new WaitForSeconds(PAUSE);
        isPaused = false;
    }
}
