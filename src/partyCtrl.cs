using UnityEngine;

/// <summary>
/// A companion doll: walks toward the scene object named by partyPosition, or toward a chair while
/// table mode is on, and keeps the cooldown of its skill cards.
/// </summary>
public class partyCtrl : MonoBehaviour
{
    public string partyPosition;
    string chairName;
    float delayTime;
    Rigidbody2D r2;
    Animator ani;

    // Start is called before the first frame update
    void Start()
    {
        r2 = GetComponent<Rigidbody2D>();
        ani = GetComponent<Animator>();
    }

    public void turnToTableMode(string chairName)
    {
        this.chairName = chairName;
    }

    public void tableModeOff()
    {
        chairName = null;
    }

    /// <summary>
    /// True, starting a cooldown of cd seconds, when no cooldown is running; false while one runs.
    /// </summary>
    public bool checkDelay(float cd)
    {
        if (delayTime > 0)
        {
            return false;
        }
        delayTime = cd;
        return true;
    }

    // Update is called once per frame
    void Update()
    {
        if (delayTime > 0)
        {
            delayTime -= Time.deltaTime;
        }
        // Velocity is twice the gap, as cameraFollow does; with no object of that name it stands.
        GameObject target = GameObject.Find(chairName ?? partyPosition);
        float gap = target == null ? 0f : target.transform.position.x - this.transform.position.x;
        r2.velocity = new Vector3(gap * 2, r2.velocity.y, 0.0f);
        if (Mathf.Abs(gap) < 0.1f)
        {
            ani.SetInteger("mission", 0);
            return;
        }
        ani.SetInteger("mission", 1);
        // A negative x scale faces right, as for miyakoCtrl.
        if ((gap > 0 && this.transform.localScale.x > 0) || (gap < 0 && this.transform.localScale.x < 0))
        {
            this.transform.localScale = new Vector3(this.transform.localScale.x * -1, this.transform.localScale.y, this.transform.localScale.z);
        }
    }
}
