using UnityEngine;

public class bulletFollowScript : MonoBehaviour
{
    public GameObject followPoint;

    public float yChange = 4;

    // Start is called before the first frame update
    void Start()
    {
        // Without a target there is nothing to follow, so the bullet removes itself.
        if (followPoint == null)
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A destroyed followPoint compares equal to null under Unity's overloaded ==, which stops
        // the bullet tracking it.
        if (followPoint != null)
        {

            try
            {
                this.transform.position = followPoint.transform.position + new Vector3(0, yChange, 0);
            }
            catch
            {

            }
        }
    }
}
