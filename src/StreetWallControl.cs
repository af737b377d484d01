/*
 * Lowers a street wall once, on a player hit reported by the collider script or while the jet
 * powerup is on; isEnabled makes repeated DisableWall calls start DropWall only once.
 */
using UnityEngine;
using System.Collections;

public class StreetWallControl : MonoBehaviour
{
		private const float OFFSET = -1.85f;
		private const float DURATION = 0.3f;
		public Transform wallMesh;
		public StreetWallCollider wallCollider;
		private bool isEnabled = true;

		void Update ()
		{
				if (GameContext.Current.PowerupJet) {
						DisableWall ();
				}
		}

		public void DisableWall ()
		{
				if (isEnabled) {
						isEnabled = false;
						collider.isTrigger = true;
						wallCollider.isEnabled = false;
						StartCoroutine ("DropWall");
				}
		}

		IEnumerator DropWall ()
		{
				float ttl = 0;

				while (ttl < DURATION) {
						ttl += Time.deltaTime;
						// Sets absolute world y, not an offset, moving linearly from 0 toward
						// OFFSET; at ttl 0.15, y is -1.85 * 0.15 / 0.3 = -0.925.
						float y = OFFSET * ttl / DURATION;
						Vector3 tmpPos = wallMesh.position;
						tmpPos.y = y;
						wallMesh.position = tmpPos;

						yield return new WaitForSeconds (Time.deltaTime);
				}
				Vector3 tmpPos2 = wallMesh.position;
				tmpPos2.y = OFFSET;
				wallMesh.position = tmpPos2;
		}
}
