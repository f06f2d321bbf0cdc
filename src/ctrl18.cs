using UnityEngine;

public class ctrl18 : MonoBehaviour
{
    public GameObject imi;
    public GameObject imj;
    public GameObject imk;
    public GameObject audios;
    GameObject miyakoOBJ;
    float delayTime;
    int mission;
    // Start is called before the first frame update
    void Start()
    {
        miyakoOBJ = GameObject.Find("DollMiyako");
    }

    // Update is called once per frame
    void Update()
    {
        // mission goes up by one when the countdown crosses zero, which moves the scene from 1 to
        // 2.
        if (delayTime > 0)
        {
            delayTime -= Time.deltaTime;
            if (delayTime <= 0)
            {
                mission++;
            }
        }
        // Once the player passes x = -8.22, input is locked, the player is turned to face +x, the
        // animation is set and imi is shown. After 3 seconds control returns and the scene objects
        // are turned on; once imi's hp is gone, BossDie takes the player home.
        if(mission == 0)
        {
            if (miyakoOBJ.transform.position.x > -8.22)
            {
                miyakoOBJ.GetComponent<miyakoCtrl>().canAction = false;
                // A negative x scale means the player is facing left, so it is flipped to the
                // right.
                if(miyakoOBJ.transform.localScale.x < 0)
                {
                    miyakoOBJ.transform.localScale = new Vector3(miyakoOBJ.transform.localScale.x * -1 , miyakoOBJ.transform.localScale.y, miyakoOBJ.transform.localScale.z);
                }
                miyakoOBJ.GetComponent<miyakoCtrl>().setMyAni(0);
                mission++;
                delayTime = 3;
                imi.SetActive(true);
            }
        }else if(mission == 2)
        {
            miyakoOBJ.GetComponent<miyakoCtrl>().canAction = true;
            imi.GetComponent<BossCtrl>().enabled=true;
            audios.SetActive(true);
            imj.SetActive(true);
            mission++;
        }else if(mission == 3 && !imi.GetComponent<BossCtrl>().isLife())
        {
            Instantiate(Resources.Load("object/eff/BossDie"), imi.transform.position + new Vector3(0,7,0), imi.transform.rotation);
            mission++;
        }
    }
}
