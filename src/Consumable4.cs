/*
 * Builds a group of four Collectible objects from a prefab that is loaded once and shared by all
 * instances. Each one is parented to this object and initialized, then placed at a corner of a
 * rectangle centred on the group.
 */
using UnityEngine;

public class Consumable4 : MonoBehaviour
{
    static Object	prefab = null;
    
    Transform[]			collectibleTransforms;
    Collectible[]		collectibles;
    
    public void Init()
    {
        Transform myTransform = transform;
        collectibleTransforms = new Transform[4];
        collectibles = new Collectible[4];
        
        for (int i = 0; i < 4; i++)
        {
            collectibleTransforms[i] = NewCollectible();
            collectibleTransforms[i].parent = myTransform;
            collectibles[i] = (Collectible)collectibleTransforms[i].GetComponent(typeof(Collectible));
            collectibles[i].Init();
        }
        
        // The corners sit at x = ±1 and z = ±1.5, giving a 2 by 3 rectangle around the parent's
        // origin.
        collectibleTransforms[0].localPosition = new Vector3(-1, 0, -1.5f);
        collectibleTransforms[1].localPosition = new Vector3(1, 0, -1.5f);
        collectibleTransforms[2].localPosition = new Vector3(-1, 0, 1.5f);
        collectibleTransforms[3].localPosition = new Vector3(1, 0, 1.5f);
    }
    
    protected Transform NewCollectible()
    {
        if (prefab == null)
        {
            prefab = Resources.Load("Collectible");
        }
        
        // The cast assumes the loaded asset is a GameObject that carries a Collectible component,
        // which Init then fetches.
        return ((GameObject)Instantiate(prefab)).transform;
    }
}
