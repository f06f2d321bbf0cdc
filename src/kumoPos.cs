using UnityEngine;

public class kumoPos : MonoBehaviour
{
    GameObject mainCamera;
    Vector3 offset;
    // Start is called before the first frame update
    void Start()
    {
        mainCamera = GameObject.Find("Main Camera");
        // Stores the offset from a fixed reference camera pose, so the object keeps its placement
        // relative to the camera as the camera moves.
        offset = this.transform.position - new Vector3(-7.5f, 0.72f, -10.0f);
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.position = mainCamera.transform.position + offset;
    }
}
