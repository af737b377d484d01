using UnityEngine;

public class FaceCamera : MonoBehaviour {
	private Camera myCamera;
	private Transform myTransform;

	// Use this for initialization
	void Start () {
		myTransform = transform;
		myCamera = Camera.mainCamera;
	}
	
	// Update is called once per frame
	void Update () {
		// Turns this object's forward axis toward the main camera every frame.
		myTransform.LookAt(myCamera.transform);
	}
}
