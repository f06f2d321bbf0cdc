using UnityEngine;

public class kumoPos : MonoBehaviour
{
    GameObject Cameras;
    Vector3 dmsVector3;
    // Start is called before the first frame update
    void Start()
    {
        Cameras = GameObject.Find("Main Camera");
        // Stores the offset from a fixed reference camera pose, so the object keeps its placement
        // relative to the camera as the camera moves.
        dmsVector3 = this.transform.position - new Vector3(-7.5f, 0.72f, -10.0f);
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.position = Cameras.transform.position + dmsVector3;
    }
}
