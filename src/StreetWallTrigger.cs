/*
 * While a Player-tagged collider stays inside, reports a wall to the bike: a wall flagged
 * IsLeftWall calls SetWallRight, and any other calls SetWallLeft.
 */
using UnityEngine;

public class StreetWallTrigger : MonoBehaviour {
    public bool IsLeftWall;
    private void Start() {
    }
    private void Update() {
    }
    private void OnTriggerStay(Collider other) {
        if (other.gameObject.tag.Equals("Player")) {
            if (IsLeftWall) {
                GameContext.Current.Bike.SetWallRight();
            } else {
                GameContext.Current.Bike.SetWallLeft();
            }
        }
    }
}
