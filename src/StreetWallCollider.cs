/*
 * Kills the player on contact while enabled, then has the linked control drop the wall and clear
 * isEnabled.
 */
using UnityEngine;

public class StreetWallCollider : MonoBehaviour {
	public StreetWallControl wallControl;
	public bool isEnabled = true;
	
	void OnTriggerEnter (Collider other) {
		if(isEnabled && other.gameObject.tag.Equals("Player")){
			GameContext.Current.Bike.KillMe (this.GetType().ToString());
			wallControl.DisableWall();
		}
	}
}
