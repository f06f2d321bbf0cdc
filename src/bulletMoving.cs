using UnityEngine;
using UnityEngine.SceneManagement;

public class bulletMoving : MonoBehaviour
{
    public float waitTime;

    public float speeds = -0.3f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (waitTime > 0)
        {
            waitTime -= Time.deltaTime;
            return;
        }
        // The step is per frame and not scaled by time, so the speed depends on the frame rate; a
        // negative value moves the bullet opposite to transform.right.
        this.transform.position += this.transform.right * speeds;
    }

    /// <summary>
    /// Sets only the delay before moving; the angle is not touched here.
    /// </summary>
    public void setWaitAndAngle(float time)
    {
        waitTime = time;
    }
}
