/*
 * Zone with a 10-second countdown that runs only while a collider tagged player or partner is
 * inside. It shows whole seconds in tty, then OK, and sets isOK.
 */
using UnityEngine;
using UnityEngine.UI;
public class ctrl17c : MonoBehaviour
{
    public Text tty;
    public bool isOK;
    float times = 10f;
    int enterCount;
    int exitCount;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (times <= 0)
        {
            tty.text = "OK";
            isOK = true;
        }
        else
        {
            tty.text = "" + (int)times;
        }
        // Differing counts mean a tagged collider is still inside; for example, two enters and one
        // exit keep the timer running.
        if (times > 0 && exitCount != enterCount)
        {
            times -= Time.deltaTime;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "player" || collision.tag == "partner")
        {
            enterCount++;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "player" || collision.tag == "partner")
        {
            exitCount++;
        }
    }
}
