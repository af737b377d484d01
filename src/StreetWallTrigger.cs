public class StreetWallTrigger : UnityEngine.MonoBehaviour {
    public bool IsLeftWall;
    public StreetWallTrigger() {
    }
    private void Start() {
    }
    private void Update() {
    }
    /// <summary>
    /// Runs every physics step while the player overlaps the wall, so the bike is told about the
    /// wall again each frame it stays in contact.
    /// </summary>
    private void OnTriggerStay(UnityEngine.Collider other) {
        if (((UnityEngine.Component)other).gameObject.tag.Equals("Player")) {
            // A left wall reports the opposite side to the bike, and a right wall reports the left
            // side.
            if (IsLeftWall) {
                GameContext.Current.Bike.SetWallRight();
            } else {
                GameContext.Current.Bike.SetWallLeft();
            }
        }
    }
}
