using UnityEngine;

/// <summary>
/// Moves each piece (child transform) out from the centre, along the direction it rests at;
/// Explode(0) puts every piece back at rest.
/// </summary>
public class ExplodeMesh : MonoBehaviour
{
    private Transform[] pieces;
    private Vector3[] restPositions;

    void Awake()
    {
        pieces = new Transform[transform.childCount];
        restPositions = new Vector3[pieces.Length];
        for (int i = 0; i < pieces.Length; i++)
        {
            pieces[i] = transform.GetChild(i);
            restPositions[i] = pieces[i].localPosition;
        }
    }

    public void Explode(float amount)
    {
        for (int i = 0; i < pieces.Length; i++)
        {
            pieces[i].localPosition = restPositions[i] + restPositions[i].normalized * amount;
        }
    }
}
