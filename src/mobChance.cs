using UnityEngine;
using UnityEngine.SceneManagement;

public class mobChance : MonoBehaviour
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
    /// A mob touching this trigger reverses its walking direction.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "mob")
        {
            collision.gameObject.GetComponent<BossCtrl>().NpcTurnround();
        }
    }

}
