/*
 * A spinning pickup. While the magnet power-up is on, it drifts horizontally toward the bike. When
 * it touches the player during play, it plays a shared sound, reports the proton, shows a score at
 * its screen position and returns itself to the object cache.
 */
using UnityEngine;

public class Collectible : MonoBehaviour {
    private const float SPEED = 90f;
    private const float MAGNET_SPEED = 20f;
    private const float MAGNET_DISTANCE = 15f;
    public Transform collectibleTransform;
    private Transform myTransform;
    /// <summary>
    /// Shared by every instance and loaded once, since Awake only loads it while it is still null.
    /// </summary>
    private static AudioClip collectSound;
    private void Awake() {
        myTransform = transform;
        if (collectSound == null) {
            collectSound = (AudioClip)Resources.Load("CollectProton1");
        }
    }
    public void Init() {
        collectibleTransform.localEulerAngles = Vector3.up * Random.Range(0f, 360f);
    }
    private void Update() {
        collectibleTransform.Rotate(Vector3.up * SPEED * Time.deltaTime);
        if (GameContext.Current.PowerupMagnet) {
            float distance = Vector3.Distance(myTransform.position, GameContext.Current.Bike.body.position);
            if (distance < MAGNET_DISTANCE) {
                // The pull grows as the pickup nears: 1 at the 15-unit edge, 2 at the bike. At 7.5
                // units it is 1.5, so with speed multiplier 1 and a 0.02 s frame the step is 20 ×
                // 0.02 × 1.5 = 0.6.
                float pullFactor = 2f - distance / MAGNET_DISTANCE;
                float step = MAGNET_SPEED * Time.deltaTime * GameContext.Current.Bike.speedMultiplier * pullFactor * GameContext.Current.Bike.speedMultiplier;
                // Dividing by the full distance and scaling only the x and z offsets moves the
                // pickup about one step toward the bike on the ground plane and leaves its height
                // unchanged.
                float ratio = step / distance;
                Vector3 offset = new Vector3((myTransform.position.x - GameContext.Current.Bike.body.position.x) * ratio, 0f, (myTransform.position.z - GameContext.Current.Bike.body.position.z) * ratio);
                myTransform.position -= offset;
            }
        }
    }
    private void OnTriggerStay(Collider other) {
        if (GameContext.Current.GameStage == GameStage.Playing && other.gameObject.tag.Equals("Player")) {
            AudioManager.PlayClip(collectSound, Vector3.zero, 0.2f);
            ActionManager.Current.CollectProton();
            GameContext.Current.GameGUI.ShowScore(GameContext.Current.Camera.WorldToScreenPoint(transform.position));
            GameObjectCache.DestroyGameObject(myTransform);
        }
    }
}
