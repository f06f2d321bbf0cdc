using UnityEngine;
using UnityEngine.SceneManagement;

public class bulletCollScript : MonoBehaviour
{
    public float power = 10;

    public bool isMulti = true;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // With isMulti set, one bullet can pass through and damage every mob it touches.
        if (collision.tag == "mob")
        {
            try
            {
                collision.gameObject.GetComponent<BossCtrl>().hpDown(power);
                // The bullet is destroyed only after a hit succeeds, so a mob without BossCtrl
                // leaves it alive.
                if (!isMulti)
                {
                    Destroy(this.gameObject);
                }
            }
            catch
            {

            }

        }
    }
}
