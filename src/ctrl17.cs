/*
 * Runs a stage goal in which four ctrl17c zones must each report isOK. mission goes from 0 to 1
 * once all four are done, and in the next frame it plays effects, makes the player character
 * invulnerable, grants any matching quest reward through ends, and moves to 2. At 2 neither branch
 * matches, so that step runs only once. Start shows a tutorial panel on the first visit and wires
 * the button to hide BtnPlane, restore control and show the three em objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class ctrl17 : MonoBehaviour
{
    public ctrl17c a,b,c,d;
    GameObject miyakoOBJ;
    public Button btn;
    public GameObject BtnPlane;
    public GameObject em1;
    public GameObject em2;
    public GameObject em3;
    int mission;
    // Start is called before the first frame update
    void Start()
    {
        miyakoOBJ = GameObject.Find("DollMiyako");
        // The flag is set before the panel is created, so later visits skip the panel.
        if (staticScript.tutorialPara[9] == 0)
        {
            staticScript.tutorialPara[9] = 1;
            Instantiate(Resources.Load("object/vbox/turtorialPanel15"), GameObject.Find("Canvas").transform);
        }
        btn.onClick.AddListener(() => {
            miyakoOBJ.GetComponent<miyakoCtrl>().canAction = true;
            BtnPlane.SetActive(false); 
            em1.SetActive(true);
            em2.SetActive(true);
            em3.SetActive(true);
        });
    }

    // Update is called once per frame
    void Update()
    {
        if (mission == 0)
        {
            // Nothing in ctrl17c sets isOK back to false, so once every zone has finished this
            // check stays true.
            if (a.isOK && b.isOK && c.isOK && d.isOK)
            {
                mission++;
            }
        }else if (mission == 1)
        {
            Instantiate(Resources.Load("object/eff/BossDie"), this.transform.position + new Vector3(0,7,0), this.transform.rotation);
            Instantiate(Resources.Load("object/eff/TextComplete"), GameObject.Find("Canvas").transform);
            miyakoOBJ.GetComponent<miyakoCtrl>().setInvincibleTime(999);

            //結果報告して
            ends();

            // Moving past 1 leaves Update with no matching branch, so effects and rewards are not
            // repeated.
            mission++;
        }
    }

    void ends()
    {
        // Slots 2 and 3 are checked in turn for quest ids 21 to 25, and each id needs a particular
        // name in either party slot. The first match is rewarded and the rest of the chain is
        // skipped, so at most one quest completes here.
        if (staticScript.questList[2] == 21
            && (staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata"))
        {
            questOK(250, 2);
        }
        else if (staticScript.questList[3] == 21
            && (staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata"))
        {
            questOK(250, 3);
        }


        else if (staticScript.questList[2] == 22
            && (staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana"))
        {
            questOK(250, 2);
        }
        else if (staticScript.questList[3] == 22
            && (staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana"))
        {
            questOK(250, 3);
        }


        else if (staticScript.questList[2] == 23
            && (staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari"))
        {
            questOK(250, 2);
        }
        else if (staticScript.questList[3] == 23
            && (staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari"))
        {
            questOK(250, 3);
        }


        else if (staticScript.questList[2] == 24
            && (staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori"))
        {
            questOK(250, 2);
        }
        else if (staticScript.questList[3] == 24
            && (staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori"))
        {
            questOK(250, 3);
        }


        else if (staticScript.questList[2] == 25
            && (staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon"))
        {
            questOK(250, 2);
        }
        else if (staticScript.questList[3] == 25
            && (staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon"))
        {
            questOK(250, 3);
        }
    }
    /// <summary>
    /// Adds power capped at 999, e.g. 900 + 250 gives 999. The slot's reward value is the item
    /// counted, and the slot's questList entry is cleared to -1.
    /// </summary>
    void questOK(int communicatePower , int slot)
    {
        staticScript.communicatePower += communicatePower;
        if (staticScript.communicatePower > 999)
        {
            staticScript.communicatePower = 999;
        }
        // questReward[slot] is used as an index into itemsBelongings, so it must lie within that
        // array's bounds.
        staticScript.itemsBelongings[staticScript.questReward[slot]]++;
        staticScript.questList[slot] = -1;
    }
}
