/*
 * Turns a pointer press or drag inside a UI Image into a 2D direction of length at most 1, stored
 * in InputDirection, and moves the first child image (the handle) to match. Releasing the pointer
 * resets both to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VirtualJoystick : MonoBehaviour, IPointerDownHandler, IDragHandler ,IPointerUpHandler{

    Image jsContainer, joystick;
    
    public Vector3 InputDirection;

    // Use this for initialization
    void Start () {
        jsContainer = GetComponent<Image>();
        // Start must run before any pointer event, since both images are looked up here.
        joystick = transform.GetChild(0).GetComponent<Image>();
        InputDirection = Vector3.zero;
	}
	
    public void OnDrag(PointerEventData ped)
    {
        {
            Vector2 pos = Vector2.zero;
            // Maps the screen point into the container's local space, then scales it by a fifth of
            // screen width and doubles it. With Screen.width 1000, size is 200, so a local x of 50
            // becomes 0.5.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(jsContainer.rectTransform, ped.position, ped.pressEventCamera, out pos);
            var size = Screen.width * 0.2f;
            pos.x = (pos.x / size);
            pos.y = (pos.y / size);
            var x = (jsContainer.rectTransform.pivot.x == 1f) ? pos.x * 2 : pos.x * 2;
            var y = (jsContainer.rectTransform.pivot.y == 1f) ? pos.y * 2 : pos.y * 2;
            InputDirection = new Vector3(x, y, 0);
            // Clamps the direction to the unit circle, so a local x of 200 (which gives 2) becomes
            // 1.
            InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;
            // The handle moves at most size / 3 from its anchor, about 66.7 units when size is
            // 200.
            joystick.rectTransform.anchoredPosition = new Vector3(
                InputDirection.x * (size / 3),
                InputDirection.y * (size / 3));
        }
    }

    public void OnPointerDown(PointerEventData ped)
    {
        // A press is handled as a drag, so the direction updates at once.
        OnDrag(ped);
    }

    public void OnPointerUp(PointerEventData ped)
    {
        InputDirection = Vector3.zero;
        joystick.rectTransform.anchoredPosition = Vector3.zero;
    }
}
