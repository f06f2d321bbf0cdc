using UnityEngine;
using UnityEngine.EventSystems;

public class VirtualButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    /// <summary>
    /// True between press and release on this element; holders poll it instead of receiving an
    /// event.
    /// </summary>
    public bool isDown;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnPointerDown(PointerEventData ped)
    {
        isDown = true;
    }

    public void OnPointerUp(PointerEventData ped)
    {
        isDown = false;
    }

}
