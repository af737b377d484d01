/*
 * Builds a long electric wall along the lane edge from numberOfElectricWalls segments, each 6
 * units long. Each segment has an orb at its start and a lit arc at its middle, and an optional
 * extra orb closes the run. A single box collider is resized so it covers the whole length.
 */
using UnityEngine;

public class LongElectricWall : BaseElectricWall
{
    BoxCollider	boxCollider;

    public int numberOfElectricWalls = 10;
    public bool addLastOrb = true;

    protected override void InitOrbs()
    {
        // resize the collider box to be large enough to cover the number of the electric walls
        boxCollider = GetComponent<BoxCollider>();
        // The collider spans 6 units per segment, centred halfway along. For example, 10 segments
        // give a size z of 60 centred at z 30, covering 0 to 60, which matches orbs at 0, 6, …, 54
        // and the last orb at 60.
        boxCollider.center = new Vector3(-GameSettings.LANE_EDGE, 1, 3.0f * numberOfElectricWalls);
        boxCollider.size = new Vector3(1, 2, 6.0f * numberOfElectricWalls);

        // initialize the orb and arc transform arrays
        orbTransforms = new Transform[numberOfElectricWalls + 1];
        arkTransforms = new Transform[numberOfElectricWalls];
        orbs = new LightningOrb[orbTransforms.Length];
        arks = new ElectricArc[arkTransforms.Length];

        float wall_z = 0;

        // make all the orbs and arcs and position them 
        for (int i = 0; i < numberOfElectricWalls; i++)
        {
            arkTransforms[i] = NewElectricArc();
            arkTransforms[i].parent = myTransform;
            // Each arc sits 3 units past its orb, halfway to the next one. The 90 degree turn
            // about Y lays it along the z axis.
            arkTransforms[i].localPosition = new Vector3(GameSettings.EDGES[2], 0, wall_z + 3);
            arkTransforms[i].localEulerAngles = new Vector3(0, 90, 0);
            arks[i] = (ElectricArc)arkTransforms[i].GetComponent(typeof(ElectricArc));
            arks[i].Init();
            arks[i].IsActive = true;
            // Camera facing is turned off so the arcs keep the 90 degree rotation set above.
            arks[i].lookAtCamera = false;

            orbTransforms[i] = NewOrb();
            orbTransforms[i].parent = myTransform;
            orbTransforms[i].localPosition = new Vector3(GameSettings.EDGES[2], 0, wall_z);
            orbs[i] = (LightningOrb)orbTransforms[i].GetComponent(typeof(LightningOrb));
            orbs[i].SetState(true);

            // Advances to the start of the next 6 unit segment.
            wall_z += 6;
        }

        if (addLastOrb)
        {
            orbTransforms[numberOfElectricWalls] = NewOrb();
            orbTransforms[numberOfElectricWalls].parent = myTransform;
            orbTransforms[numberOfElectricWalls].localPosition = new Vector3(GameSettings.EDGES[2], 0, wall_z);
            orbs[numberOfElectricWalls] = (LightningOrb)orbTransforms[numberOfElectricWalls].GetComponent(typeof(LightningOrb));
            orbs[numberOfElectricWalls].SetState(true);
        }
    }
}
