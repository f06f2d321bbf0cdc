/*
 * Moves the camera by setting its Rigidbody2D velocity toward an object found by name, and cancels
 * horizontal motion that would bring a border object further into view. setPositionNow instead
 * snaps the camera to that point at once, clamped so the view stays between the borders. Start
 * must find all three named objects and both components, or Update and setPositionNow fail.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour
{
    GameObject followPoint;
    GameObject borderLeft;
    GameObject borderRight;
    Camera c;

    Rigidbody2D r2;
    public bool AutoFollow = true;
    // Start is called before the first frame update
    void Start()
    {
        r2 = GetComponent<Rigidbody2D>();
        followPoint = GameObject.Find("CameraFollowPoints");
        borderLeft = GameObject.Find("BorderLeft");
        borderRight = GameObject.Find("BorderRight");
        c = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (AutoFollow)
        {
            // Speed is twice the remaining offset, so the camera slows as it closes in: a 3-unit
            // gap gives speed 6.
            Vector3 dir = (followPoint.transform.position - this.transform.position) * 2;
            dir.z = this.transform.position.z;
            Vector3 borderLeftPos = c.WorldToViewportPoint(borderLeft.transform.position);
            // A viewport x of 0 or more means the left border is already visible, so leftward
            // motion stops; the right border uses 1 for the view's right edge.
            if (borderLeftPos.x >= 0 && dir.x < 0)
            {
                dir.x = 0;
            }
            else if(c.WorldToViewportPoint(borderRight.transform.position).x <= 1 && dir.x > 0)
            {
                dir.x = 0;
            }
            r2.velocity = dir;
        }
    }

    public void setPositionNow()
    {
        Vector3 position = this.transform.position;
        position.x = followPoint.transform.position.x;
        position.y = followPoint.transform.position.y;
        // halfWidth is half the view width in world units, e.g. 8 for a view 16 wide.
        float halfWidth = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,0,0)).x - Camera.main.ViewportToWorldPoint( new Vector3(0, 0, 0)).x;
        // With halfWidth 8, the point at x 3 and the left border at 0, 3 - 8 < 0, so the camera
        // sits at x 8.
        if(followPoint.transform.position.x-halfWidth < borderLeft.transform.position.x)
        {
            position.x = borderLeft.transform.position.x + halfWidth;
        }
        else if(followPoint.transform.position.x + halfWidth > borderRight.transform.position.x)
        {
            position.x = borderRight.transform.position.x - halfWidth;
        }
        this.transform.position = position;
    }
}
