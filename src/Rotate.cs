using UnityEngine;

public class Rotate : MonoBehaviour {
	public Vector3 speed;
	
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is degrees per second on each axis, scaled by frame time.
		myTransform.Rotate(speed * Time.deltaTime);
	}
}
