using UnityEngine;
using UnityEngine.SceneManagement;

public class KanonFinalSkill : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Mobs inside the area take double damage until they leave it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {        
        if(collision.tag == "mob")
        {
            collision.gameObject.GetComponent<BossCtrl>().isDamageDouble = true;
        }

        if(collision.tag == "player")
        {
            // Enter and exit are counted separately, which lets overlapping areas stack;
            // miyakoCtrl ignores hits while the two counts differ.
            collision.gameObject.GetComponent<miyakoCtrl>().isTmpInvicIn += 1;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {        
        if(collision.tag == "mob")
        {
            collision.gameObject.GetComponent<BossCtrl>().isDamageDouble = false;
        }

        if(collision.tag == "player")
        {
            collision.gameObject.GetComponent<miyakoCtrl>().isTmpInvicOut += 1;
        }
    }
}
