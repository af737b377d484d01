/// <summary>
/// Flickers by showing one randomly chosen lightning plane per frame, never the same plane twice in
/// a row.
/// </summary>
public class ElectricArc : UnityEngine.MonoBehaviour {
    public UnityEngine.Renderer[] lightningPlanes;
    public bool lookAtCamera = true;
    public UnityEngine.Transform holder;
    private UnityEngine.Transform gameCamera;
    private bool isActive;
    private UnityEngine.Renderer currentLightning;
    private float durationOn;
    private float durationOff;
    private int random;
    private UnityEngine.Renderer tmp;
    public ElectricArc() {
    }
    public bool IsActive {
        get {
            return isActive;
        }
        // Turning the arc off hides the visible plane at once; Init must run first, or
        // currentLightning is still null here.
        set {
            isActive = value;
            if (!isActive) {
                currentLightning.enabled = false;
            }
        }
    }
    public void Init() {
        gameCamera = UnityEngine.Camera.mainCamera.transform;
        foreach (UnityEngine.Renderer plane in lightningPlanes) {
            plane.enabled = false;
        }
        currentLightning = lightningPlanes[UnityEngine.Random.Range(0, lightningPlanes.Length)];
    }
    private void Update() {
        if (!isActive) {
            return;
        }
        currentLightning.enabled = false;
        // Retries until it draws a plane other than the current one; with only one plane in
        // lightningPlanes this never ends.
        for (; ; ) {
            random = UnityEngine.Random.Range(0, lightningPlanes.Length);
            tmp = lightningPlanes[random];
            if (tmp != currentLightning) {
                currentLightning = tmp;
                break;
            }
        }
        currentLightning.enabled = true;
        if (lookAtCamera) {
            // Aims the holder at the camera's height and depth but keeps its own x, then tilts it
            // 90 degrees so the plane faces the camera.
            UnityEngine.Vector3 target = new UnityEngine.Vector3(holder.position.x, gameCamera.position.y, gameCamera.position.z);
            holder.LookAt(target);
            holder.Rotate(UnityEngine.Vector3.right * 90f);
        }
    }
}
