/*
 * Fills ten UI labels with shared counts from staticScript: t0–t4 show itemsBelongings[0..4] and
 * t5–t9 show favorability[0..4], so both arrays need at least five entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class belongingScript : MonoBehaviour
{
    public Text t0;
    public Text t1;
    public Text t2;
    public Text t3;
    public Text t4;
    public Text t5;
    public Text t6;
    public Text t7;
    public Text t8;
    public Text t9;

    // Start is called before the first frame update
    void Start()
    {
        // Unity calls OnEnable before Start on the first activation, so these writes repeat the
        // ones OnEnable has just made.
        t0.text = staticScript.itemsBelongings[0].ToString();
        t1.text = staticScript.itemsBelongings[1].ToString();
        t2.text = staticScript.itemsBelongings[2].ToString();
        t3.text = staticScript.itemsBelongings[3].ToString();
        t4.text = staticScript.itemsBelongings[4].ToString();

        t5.text = staticScript.favorability[0].ToString();
        t6.text = staticScript.favorability[1].ToString();
        t7.text = staticScript.favorability[2].ToString();
        t8.text = staticScript.favorability[3].ToString();
        t9.text = staticScript.favorability[4].ToString();
    }

    /// <summary>
    /// Runs on every activation, so the labels show the current counts each time the panel is shown
    /// again.
    /// </summary>
    void OnEnable()
    {
        t0.text = staticScript.itemsBelongings[0].ToString();
        t1.text = staticScript.itemsBelongings[1].ToString();
        t2.text = staticScript.itemsBelongings[2].ToString();
        t3.text = staticScript.itemsBelongings[3].ToString();
        t4.text = staticScript.itemsBelongings[4].ToString();

        t5.text = staticScript.favorability[0].ToString();
        t6.text = staticScript.favorability[1].ToString();
        t7.text = staticScript.favorability[2].ToString();
        t8.text = staticScript.favorability[3].ToString();
        t9.text = staticScript.favorability[4].ToString();
    }
}
