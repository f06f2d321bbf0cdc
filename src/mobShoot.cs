/*
 * Moves a shot along a curve, hurts the player on contact, and destroys itself on a hit or after
 * three seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mobShoot : MonoBehaviour
{
    float stepX = -0.3f;
    float stepY = -0.3f;
    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, 3);
    }

    // Update is called once per frame
    void Update()
    {
        // stepX starts at -0.3 and grows by one per second, so the shot first drifts backward,
        // stops near 0.3 s and then speeds forward. stepY grows a third as fast.
        stepX += Time.deltaTime;
        stepY += Time.deltaTime / 3;

        // A negative x scale mirrors the horizontal motion.
        if (this.transform.localScale.x < 0)
        {
            this.transform.position += new Vector3(stepX * -1.0f, stepY, 0.0f);
        }
        else
        {
            this.transform.position += new Vector3(stepX, stepY, 0.0f);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "player")
        {
            collision.gameObject.GetComponent<miyakoCtrl>().getDamage(this.transform.localScale.x * -1.0f);
            Destroy(this.gameObject);
        }
    }
}
