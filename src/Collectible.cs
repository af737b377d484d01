public class Collectible : UnityEngine.MonoBehaviour {
    private const float SPEED = 90f;
    private const float MAGNET_SPEED = 20f;
    private const float MAGNET_DISTANCE = 15f;
    public UnityEngine.Transform collectibleTransform;
    private UnityEngine.Transform myTransform;
    private static UnityEngine.AudioClip collectSound;
    public Collectible() {
    }
    private void Awake() {
        myTransform = base.transform;
        if ((UnityEngine.Object)collectSound == (UnityEngine.Object)null) {
            collectSound = (UnityEngine.AudioClip)(object)UnityEngine.Resources.Load("CollectProton1");
        }
    }
    public void Init() {
        collectibleTransform.localEulerAngles = UnityEngine.Vector3.up * UnityEngine.Random.Range(0f, 360f);
    }
    /// <summary>
    /// Spins the visual child every frame, and when the magnet powerup is on, pulls the whole
    /// pickup toward the bike on the horizontal plane only.
    /// </summary>
    private void Update() {
        collectibleTransform.Rotate(UnityEngine.Vector3.up * SPEED * UnityEngine.Time.deltaTime);
        if (GameContext.Current.PowerupMagnet) {
            float distance = UnityEngine.Vector3.Distance(myTransform.position, GameContext.Current.Bike.body.position);
            if (distance < MAGNET_DISTANCE) {
                // The pull grows as the bike gets closer: 2 at zero distance, 1 at the 15-unit
                // edge; for example, at 7.5 units it is 1.5.
                float pullFactor = 2f - distance / MAGNET_DISTANCE;
                // speedMultiplier is applied twice, so the pull scales with its square and keeps
                // up with a faster bike.
                float step = MAGNET_SPEED * UnityEngine.Time.deltaTime * GameContext.Current.Bike.speedMultiplier * pullFactor * GameContext.Current.Bike.speedMultiplier;
                // Dividing by distance turns the x/z offset into a vector of length step; y is
                // left at zero so the pickup never changes height.
                float ratio = step / distance;
                UnityEngine.Vector3 offset = new UnityEngine.Vector3((myTransform.position.x - GameContext.Current.Bike.body.position.x) * ratio, 0f, (myTransform.position.z - GameContext.Current.Bike.body.position.z) * ratio);
                myTransform.position -= offset;
            }
        }
    }
    private void OnTriggerStay(UnityEngine.Collider other) {
        // Only counts during play, so a pickup touched after the run ends or while paused is
        // ignored.
        if (GameContext.Current.GameStage == GameStage.Playing && ((UnityEngine.Component)other).gameObject.tag.Equals("Player")) {
            AudioManager.PlayClip(collectSound, UnityEngine.Vector3.zero, 0.2f);
            ActionManager.Current.CollectProton();
            GameContext.Current.GameGUI.ShowScore((UnityEngine.Vector2)GameContext.Current.Camera.WorldToScreenPoint(base.transform.position));
            // Goes back through GameObjectCache rather than Object.Destroy, after the score popup
            // has read its screen position.
            GameObjectCache.DestroyGameObject(myTransform);
        }
    }
}
