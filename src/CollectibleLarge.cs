/*
 * Shows a pickup with two moons spinning around it. Awake caches the transform and loads the
 * collect sound once for all instances. Init randomizes the moon angles and, for random pickups,
 * may send the object straight back to the obstacle cache. Update spins the moons. When the player
 * touches it during play, it plays the sound, reports the collection, shows the score at its
 * screen position and returns to the cache.
 */
using UnityEngine;

public class CollectibleLarge : MonoBehaviour
{
    private const float SPEED = 300;
    
    /// <summary>
    /// Static, so one clip is shared by every instance and loaded only by the first Awake that
    /// finds it null.
    /// </summary>
    static AudioClip	collectSound;
    
    public bool			isRandom;
    
    public Transform	moon1;
    public Transform	moon2;
    
    Transform			myTransform;
    
    void Awake()
    {
        myTransform = transform;
        if (collectSound == null)
        {
            collectSound = (AudioClip)Resources.Load("CollectAtom1");
        }
    }
    
    public void Init()
    {
        moon1.localEulerAngles = Vector3.forward * UnityEngine.Random.Range(0f, 360f);
        moon2.localEulerAngles = Vector3.left * UnityEngine.Random.Range(0f, 360f);
        
        if (isRandom)
        {
            // Range(0, 100) yields 0 to 99, so values 0 to 79 remove the pickup (about 80%). For
            // example, 42 removes it and 85 keeps it.
            int level = UnityEngine.Random.Range(0, 100);
            if (level < 80)
            {
                GameContext.Current.ObstaclesCache.KillObject(myTransform);
            }
        }
    }
    
    void Update()
    {
        moon1.Rotate(Vector3.forward * SPEED * Time.deltaTime);
        moon2.Rotate(Vector3.left * SPEED * Time.deltaTime);
    }
    
    void OnTriggerStay(Collider other)
    {
        if (GameContext.Current.GameStage == GameStage.Playing && other.gameObject.tag.Equals("Player"))
        {
            AudioManager.PlayClip(collectSound);
            ActionManager.Current.CollectAtom();
            GameContext.Current.GameGUI.ShowScoreLarge(GameContext.Current.Camera.WorldToScreenPoint(transform.position));
            GameContext.Current.ObstaclesCache.KillObject(myTransform);
        }
    }
}
