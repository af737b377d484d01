/*
 * Pushes forward until velocity z reaches 150, then pushes back, keeping speed near 150. It
 * destroys itself 1.5 seconds after Start.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {
	const float SPEED = 150;
	const float FORCE = 2000;
	Rigidbody myRigidbody;

	// Use this for initialization
	void Start () {
		myRigidbody = rigidbody;
		Destroy(gameObject, 1.5f);
	}

	void FixedUpdate () {
		if (myRigidbody.velocity.z < SPEED) {
			myRigidbody.AddRelativeForce(Vector3.forward * FORCE);
		}
		else {
			myRigidbody.AddRelativeForce(Vector3.back * FORCE);
		}
	}
	
}
