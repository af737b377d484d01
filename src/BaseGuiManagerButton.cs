/*
 * Caches the attached GUIQuadObj and, on each left mouse release, tests the pointer against its
 * scaled rectangle collider. The y test flips the pointer position, because quad locations count
 * down from the top of the screen.
 */
using UnityEngine;

public class BaseGuiManagerButton : MonoBehaviour {
    private GUIQuadObj myQuadObj;
    private void Start() {
        myQuadObj = GetComponent<GUIQuadObj>();
    }
    private void Update() {
        if (Input.GetMouseButtonUp(0)) {
            Vector2 mousePosition = Input.mousePosition;
            if (myQuadObj.mEnabled && myQuadObj.mCollider == GUIQuadObj.ColliderType.eColliderRect && mousePosition.x >= myQuadObj.mLocation.x - myQuadObj.mColliderSize.x * myQuadObj.mScale.x && mousePosition.x <= myQuadObj.mLocation.x + myQuadObj.mColliderSize.x * myQuadObj.mScale.x && mousePosition.y >= Screen.height - myQuadObj.mLocation.y - myQuadObj.mColliderSize.y * myQuadObj.mScale.y && mousePosition.y <= Screen.height - myQuadObj.mLocation.y + myQuadObj.mColliderSize.y * myQuadObj.mScale.y) {
            }
        }
    }
    /// <summary>
    /// Passes the touch straight to the virtual hook, so subclasses can respond without redefining
    /// onGUIUp.
    /// </summary>
    private void onGUIUp(iPhoneTouch pTouch) {
        CustomOnGUIUp(pTouch);
    }
    protected virtual void CustomOnGUIUp(iPhoneTouch pTouch) {
    }
}
