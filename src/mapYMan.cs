/*
 * Switches the map, skill and item panels from a configured key or the on-screen Y button. With
 * mapOnly set, a press only shows or hides the map. Otherwise presses cycle through map, skill,
 * item and then none. It also keeps the player's canAction as the inverse of the skill panel's
 * visibility.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mapYMan : MonoBehaviour
{

    private VirtualButton btnY;
    public GameObject mapPlane;
    public GameObject skillPlane;
    public GameObject ItemPlane;
    public bool mapOnly = true;
    private miyakoCtrl miyako;
    // Start is called before the first frame update
    void Start()
    {
        btnY = GameObject.Find("ImageY").GetComponent<VirtualButton>();
        miyako = GameObject.Find("DollMiyako").GetComponent<miyakoCtrl>();

    }

    // Update is called once per frame
    void Update()
    {
        // keySetting[4] holds a KeyCode name that is parsed every frame. Clearing isDown consumes
        // the button press so it acts only once.
        if (Input.GetKeyDown((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[4])) || btnY.isDown)
        {
            btnY.isDown = false;

            if (mapOnly)
            {
                mapPlane.SetActive(!mapPlane.activeSelf);
            }
            else
            {
                if (mapPlane.activeSelf)
                {
                    mapPlane.SetActive(false);
                    skillPlane.SetActive(true);
                }
                else if (skillPlane.activeSelf)
                {
                    skillPlane.SetActive(false);
                    ItemPlane.SetActive(true);
                }
                else if (ItemPlane.activeSelf)
                {
                    ItemPlane.SetActive(false);
                }
                else
                {
                    mapPlane.SetActive(true);
                }
            }
        }

        // canAction is written only when it equals the panel state, for example when the skill
        // panel is shown and canAction is still true.
        if(!mapOnly && skillPlane.activeSelf == miyako.canAction)
        {
            miyako.canAction = !skillPlane.activeSelf;
        }

    }
}
