/*
 * Runs an electric wall that either stays lit or cycles on and off through chained coroutines.
 * Init starts Wait directly for always-on walls; otherwise RandomWait first adds a random offset
 * of 0.5 to 1.5 seconds so walls fall out of step. For cycling walls, Wait turns everything off,
 * waits, flickers the orbs, then starts Enable. Enable lights the orbs, arc and sound for one
 * second, then starts Wait again, so the loop runs until Disable stops it. InitOrbs builds one arc
 * and zero to two orbs at the lane edges, depending on the orb flags.
 */
using UnityEngine;
using System.Collections;

public class ElectricWall : BaseElectricWall
{
    const float LIGHTNING_DURATION_ON	= 1f;
    const float LIGHTNING_DURATION_MIN	= 1.5f;
    const float LIGHTNING_DURATION_MAX	= 3.0f;
    
    public bool	allwaysOn;
    public bool	showLeftOrb = true;
    public bool	showRightOrb = true;
    
    public override void Init()
    {
        base.Init();
        
        if (allwaysOn)
        {
            StartCoroutine("Wait");
        }
        else
        {
            StartCoroutine("RandomWait");
        }
    }
    
    protected override void InitOrbs()
    {
        // Counts the orbs to create: 0, 1 or 2, one for each edge flag that is set.
        int o = 0;
        if (showLeftOrb)
        {
            o++;
        }
        if (showRightOrb)
        {
            o++;
        }
        
        orbTransforms = new Transform[o];
        arkTransforms = new Transform[1];
        orbs = new LightningOrb[o];
        arks = new ElectricArc[1];
        
        // Always-on walls use the regular arc; cycling walls use the orange one.
        arkTransforms[0] = allwaysOn ? NewElectricArc() : NewElectricArcOrange();
        arkTransforms[0].parent = myTransform;
        arkTransforms[0].localPosition = Vector3.zero;
        arks[0] = (ElectricArc)arkTransforms[0].GetComponent(typeof(ElectricArc));
        arks[0].Init();
        
        for (int i = 0; i < o; i++)
        {
            orbTransforms[i] = NewOrb();
            orbTransforms[i].parent = myTransform;
            orbTransforms[i].localPosition = Vector3.zero;		
            orbs[i] = (LightningOrb)orbTransforms[i].GetComponent(typeof(LightningOrb));
        }
        
        // With both orbs, index 0 takes the left edge EDGES[2] and index 1 the right edge
        // EDGES[3]. With a single orb, that orb is index 0 and takes its own edge.
        if (showLeftOrb && showRightOrb)
        {
            orbTransforms[0].localPosition = new Vector3(GameSettings.EDGES[2], 0, 0);
            orbTransforms[1].localPosition = new Vector3(GameSettings.EDGES[3], 0, 0);   
        }
        else if (showLeftOrb && !showRightOrb)
        {
            orbTransforms[0].localPosition = new Vector3(GameSettings.EDGES[2], 0, 0);     
        }
        else if (!showLeftOrb && showRightOrb)
        {
            orbTransforms[0].localPosition = new Vector3(GameSettings.EDGES[3], 0, 0);       
        }
    }
    
    public override void Disable()
    {
        // Each coroutine was started by its string name, so stopping by the same names ends
        // whichever of the three loops is running.
        StopCoroutine("RandomWait");
        StopCoroutine("Wait");
        StopCoroutine("Enable");
        
        base.Disable();
    }
    
    IEnumerator Wait()
    {
        // An always-on wall goes straight to Enable, so it loops Enable → Wait → Enable and never
        // switches off.
        if (allwaysOn)
        {
            StartCoroutine("Enable");
        }
        else
        {
            IsActive = false;
            
            if (MyAudioSource != null)
            {
                MyAudioSource.Pause();
            }
            
            foreach (LightningOrb orb in orbs)
            {
                orb.SetState(false);
            }
            
            arks[0].IsActive = false;
            
            float duration = UnityEngine.Random.Range(LIGHTNING_DURATION_MIN, LIGHTNING_DURATION_MAX);
            
            // The flicker time is subtracted so the whole off phase lasts the random duration. For
            // example, a duration of 2.0 waits 1.1 seconds, then six 0.15 second steps take 0.9
            // seconds.
            yield return new WaitForSeconds(duration - 6 * 0.15f);
            
            bool state = true;
            
            const float shortTime = 0.15f;
            
            // The state starts true and toggles, so the orbs go on, off, on, off, on, off and are
            // dark just before Enable lights them.
            for (int i = 0; i < 6; i++)
            {
                // Checked on every step, so a Disable during the flicker ends the loop without
                // restarting Enable.
                if (IsDisabled)
                {
                    yield break;
                }
            
                foreach (LightningOrb orb in orbs)
                {
                    orb.SetState(state);
                }
                
                state = !state;
                
                yield return new WaitForSeconds(shortTime);
            }
            
            StartCoroutine("Enable");
        }
    }
    
    IEnumerator Enable()
    {
        if (IsDisabled)
        {
            yield break;
        }
        
        IsActive = true;
        
        // The isPlaying check keeps each cycle from restarting a sound that was only paused or is
        // already running.
        if (MyAudioSource != null && !MyAudioSource.isPlaying)
        {
            MyAudioSource.Play();
        }
        
        foreach (LightningOrb orb in orbs)
        {
            orb.SetState(true);
        }
        
        arks[0].IsActive = true;
        
        yield return new WaitForSeconds(LIGHTNING_DURATION_ON);
        
        // Starts the next off phase, which closes the loop.
        StartCoroutine("Wait");
    }
    
    IEnumerator RandomWait()
    {
        // The random start offset runs from 0.5 up to the minimum off duration of 1.5 seconds.
        float rnd = UnityEngine.Random.Range(0.5f, LIGHTNING_DURATION_MIN);
        yield return new WaitForSeconds(rnd);
        
        StartCoroutine("Wait");
    }
}
