using UnityEngine;

public class backgroundCtrl : MonoBehaviour
{
    GameObject refPoint;
    float baseX;
    float baseMyPointX;
    // Start is called before the first frame update
    void Start()
    {
        refPoint = Camera.main.gameObject;
        if (refPoint != null)
        {
            baseX = refPoint.transform.position.x;
        }
        baseMyPointX = this.transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        if (refPoint == null)
        {
            return;
        }
        // Offset by how far the camera has moved since Start, so the background keeps its starting
        // offset; camera at 0 then 5 with a background at 2 gives 7.
        this.transform.position = new Vector3(baseMyPointX-(baseX-refPoint.transform.position.x),this.transform.position.y,this.transform.position.z);
    }
}
