/*
 * Builds a permanent wall across the lanes with two arcs and three orbs. The orbs sit at the lane
 * edges EDGES[1] to EDGES[3], and the arcs sit at the origin and at -LANE1_CENTER. Every arc and
 * orb takes its on or off state from the wall's IsActive value at the moment InitOrbs runs.
 */
using UnityEngine;

public class PermanentDoubleElectricWall : BaseElectricWall
{
    protected override void InitOrbs()
    {
        orbTransforms = new Transform[3];
        arkTransforms = new Transform[2];
        orbs	= new LightningOrb[3];
        arks	= new ElectricArc[2];
        
        for (int i = 0; i < 2; i++)
        {
            arkTransforms[i] = NewElectricArc();
            arkTransforms[i].parent = myTransform;
            arks[i] = (ElectricArc)arkTransforms[i].GetComponent(typeof(ElectricArc));
            arks[i].Init();
            arks[i].IsActive = IsActive;
        }
        
        arkTransforms[0].localPosition = Vector3.zero;
        arkTransforms[1].localPosition = new Vector3(-GameSettings.LANE1_CENTER, 0, 0);
        
        for (int i = 0; i < 3; i++)
        {
            orbTransforms[i] = NewOrb();
            orbTransforms[i].parent = myTransform;
            // The offset i + 1 puts the three orbs at EDGES[1], EDGES[2] and EDGES[3].
            orbTransforms[i].localPosition = new Vector3(GameSettings.EDGES[i + 1], 0, 0);		
            orbs[i] = (LightningOrb)orbTransforms[i].GetComponent(typeof(LightningOrb));
            orbs[i].SetState(IsActive);
        }
    }
}
