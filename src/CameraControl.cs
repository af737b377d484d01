/*
 * Moves the camera behind the bike each frame while the game stage is Playing. Start fixes the
 * field of view and depth from the full-version flag and records the camera's z gap to the bike.
 * LateUpdate then follows the bike sideways and keeps that z gap, plus an extra intro offset that
 * shrinks to zero over the first seconds of play.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	private const float INTRO_DISTANCE = 6f;
	private const float INTRO_DURATION = 3f;

	public Transform bike;

	private Transform myCameraTransform;
	private Camera myCamera;
	private float defaultDistance;
	private float introOffset;
	private float introDuration = 2f;
	private float currentDistance;
	private float newX;

	// Use this for initialization
	void Start () {
		myCameraTransform = transform;
		myCamera = camera;

		Vector3 camPos = myCameraTransform.position;

		if (GameSettings.IsFullVersion) {
						myCamera.fov = 80f;
						camPos.z = -5f;
				} else {
						myCamera.fov = 85f;
						camPos.z = -4f;
				}

		myCameraTransform.position = camPos;
		// This gap is measured after the depth is set above, so LateUpdate can keep the camera at
		// this same z offset from the bike.
		defaultDistance = myCameraTransform.position.z - bike.position.z;
		introDuration = INTRO_DURATION;
		introOffset = INTRO_DISTANCE;

	}
	
	// Update is called once per frame
	void LateUpdate () {	
		if (GameContext.Current.GameStage == GameStage.Playing) {
			introDuration -= Time.deltaTime;
			// The offset falls linearly from 6 to 0 over 3 seconds, for example 1.5 s left gives
			// 1.5 * 6 / 3 = 3, and the clamp holds it at 0 afterwards.
			introOffset = Mathf.Clamp(( introDuration * INTRO_DISTANCE ) / INTRO_DURATION ,0,INTRO_DISTANCE);
			// Scales bike x by CAMERA_X_LIMIT / LANE2_CENTER, so a bike at the outer lane centre
			// puts the camera at CAMERA_X_LIMIT.
			newX=GameSettings.CAMERA_X_LIMIT*bike.position.x/GameSettings.LANE2_CENTER;
			currentDistance=myCameraTransform.position.y-bike.position.y;
			myCameraTransform.position= new Vector3(newX,
			                                     	myCameraTransform.position.y,
			                                        bike.position.z + defaultDistance + introOffset);
		}

	}
}
