/*
 * Runs the boss-defeat sequence. On start it makes the player invincible for 999 seconds and turns
 * off the audio object if one is found. Each frame it counts two timers down: after maskTime it
 * adds a screen mask under the Canvas, and after goHomeTime it sends play through the loading
 * scene to the home scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class bossDieScript : MonoBehaviour
{
    public float goHomeTime = 5.5f;
    public float maskTime = 1.5f;
    /// <summary>
    /// Start
    /// </summary>
    void Start()
    {
        GameObject.Find("DollMiyako").GetComponent<miyakoCtrl>().setInvincibleTime(999.0f);
        try
        {
            GameObject.Find("[Audio]Audio").SetActive(false);
        }
        catch
        {

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (goHomeTime > 0)
        {
            goHomeTime -= Time.deltaTime;
            if (goHomeTime <= 0)
            {
                goHomeTime = 0;
                staticScript.isFaceLeft = true;
                staticScript.loadSceneName = "HomeScene";
                SceneManager.LoadScene("LoadingScene");
                // LoadScene finishes after the current frame, so this static reset still lands
                // before the next scene starts.
                staticScript.ScenePosition = 0.00f;
            }
        }

        if (maskTime > 0)
        {
            maskTime -= Time.deltaTime;
            if (maskTime <= 0)
            {
                Instantiate(Resources.Load<GameObject>("object/ImageMask"), GameObject.Find("Canvas").transform);
            }
        }
    }
}
