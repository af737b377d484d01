/*
 * Flickers an arc by showing one random lightning plane per frame while active, and can turn the
 * holder to face the camera. Init must run first: it hides all planes and picks the current plane
 * that Update and the IsActive setter use.
 */
using UnityEngine;

public class ElectricArc : MonoBehaviour {
    public Renderer[] lightningPlanes;
    public bool lookAtCamera = true;
    public Transform holder;
    private Transform gameCamera;
    private bool isActive;
    private Renderer currentLightning;
    private float durationOn;
    private float durationOff;
    private int random;
    private Renderer tmp;
    public bool IsActive {
        get {
            return isActive;
        }
        set {
            isActive = value;
            if (!isActive) {
                currentLightning.enabled = false;
            }
        }
    }
    public void Init() {
        gameCamera = Camera.mainCamera.transform;
        foreach (Renderer plane in lightningPlanes) {
            plane.enabled = false;
        }
        currentLightning = lightningPlanes[Random.Range(0, lightningPlanes.Length)];
    }
    private void Update() {
        if (!isActive) {
            return;
        }
        currentLightning.enabled = false;
        // Redraws until it gets a plane other than the current one, so the visible bolt changes
        // every frame; the loop can only finish if there are at least two planes.
        for (; ; ) {
            random = Random.Range(0, lightningPlanes.Length);
            tmp = lightningPlanes[random];
            if (tmp != currentLightning) {
                currentLightning = tmp;
                break;
            }
        }
        currentLightning.enabled = true;
        if (lookAtCamera) {
            // Aims at a point level with the holder in x, then tips 90 degrees so the flat plane
            // faces the camera.
            Vector3 target = new Vector3(holder.position.x, gameCamera.position.y, gameCamera.position.z);
            holder.LookAt(target);
            holder.Rotate(Vector3.right * 90f);
        }
    }
}
