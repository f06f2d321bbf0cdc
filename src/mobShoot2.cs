/*
 * Has no movement of its own. It lives three seconds and, on touching the player, calls
 * getDamage(0) and then destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mobShoot2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, 3);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "player")
        {
            collision.gameObject.GetComponent<miyakoCtrl>().getDamage(0.0f);
            Destroy(this.gameObject);
        }
    }
}
