/*
 * Pickup that adds values to the shared staticScript.communicatePower, capped at 999, when a
 * collider tagged player touches it, then destroys itself; it ignores touches during its first
 * second and also self-destructs once it falls below y = -20.
 */
using UnityEngine;

public class ComPowScript : MonoBehaviour
{
    public int values = 1;
    float delaytime = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(delaytime > 0)
        {
            delaytime -= Time.deltaTime;
        }
        if(this.transform.position.y < -20)
        {
            Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(delaytime > 0)
        {
            return;
        }
        if (other.tag == "player")
        {
            // For example, 995 + 10 would exceed 999, so the total is set to exactly 999.
            if(staticScript.communicatePower + values > 999)
            {
                staticScript.communicatePower = 999;
            }
            else
            {
                staticScript.communicatePower += values;
            }
            Destroy(this.gameObject);

        }
    }
}
