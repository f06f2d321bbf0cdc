/*
 * Pays a party-bound quest on start: slot 2 or 3 holding code 3, 6, 9, 12 or 15 completes when the
 * member tied to that code is in the party. Unlike the other quest scripts here, it spawns the
 * completion sound and text inside questOK, so effects appear only when a payment happens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class quest08 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This else-if chain pays at most one slot per start, and slot 2 is tried before slot 3
        // for each code.
        if (staticScript.questList[2] == 3 && (staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 3 && (staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 6 && (staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 6 && (staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 9 && (staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 9 && (staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 12 && (staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 12 && (staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 15 && (staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 15 && (staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon"))
        {
            questOK(150, 3);
        }

    }

    void questOK(int communicatePower, int slot)
    {
        Instantiate(Resources.Load("object/AudioComplete"), transform);
        // TextComplete is parented to the object named Canvas, which must exist when this runs.
        Instantiate(Resources.Load("object/eff/TextComplete"), GameObject.Find("Canvas").transform);
        staticScript.communicatePower += communicatePower;
        // Power is capped at 999, so 950 plus 150 ends at 999, not 1100.
        if (staticScript.communicatePower > 999) { staticScript.communicatePower = 999; }
        // questReward[slot] is used as an index into itemsBelongings, adding one of that item.
        staticScript.itemsBelongings[staticScript.questReward[slot]] += 1;
        // Marks the slot the quest was read from, so it is not paid again.
        staticScript.questList[slot] = -1;
    }
}
