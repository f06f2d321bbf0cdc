/*
 * Pays any quest this location completes, once, when its object starts. Each questList slot holds
 * a quest code, and -1 marks it paid. Slot 1 pays for code 1. Slots 2 and 3 pay for codes 4, 7,
 * 10, 13 or 16, but only when the member tied to that code is partyMemberA or partyMemberB. Both
 * the slot 1 check and the party chain can pay in the same start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class quest13 : MonoBehaviour
{
    bool isCompleted;
    // Start is called before the first frame update
    void Start()
    {
        // Same reward as questOK(50, 1), written inline, and it also sets isCompleted.
        if (staticScript.questList[1] == 1)
        {
            isCompleted = true;
            staticScript.communicatePower += 50;
            if (staticScript.communicatePower > 999) { staticScript.communicatePower = 999; }
            staticScript.itemsBelongings[staticScript.questReward[1]] += 1;
            staticScript.questList[1] = -1;
        }

        // In this else-if chain only the first match pays, so at most one of slots 2 and 3 is paid
        // per start, with slot 2 tried first for each code.
        if (staticScript.questList[2] == 4 && (staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 4 && (staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 7 && (staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 7 && (staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 10 && (staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 10 && (staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 13 && (staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 13 && (staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 16 && (staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 16 && (staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon"))
        {
            questOK(150, 3);
        }

        // isCompleted joins both sources so the effects play only once.
        if (isCompleted)
        {
            // TextComplete is parented to the object named Canvas.
            Instantiate(Resources.Load("object/AudioComplete"), transform);
            Instantiate(Resources.Load("object/eff/TextComplete"), GameObject.Find("Canvas").transform);
        }
    }

    /// <summary>
    /// Caps power at 999 and marks the slot as -1.
    /// </summary>
    void questOK(int communicatePower, int slot)
    {
        isCompleted = true;
        staticScript.communicatePower += communicatePower;
        // For example, 900 + 150 gives 1050, which is cut to 999.
        if (staticScript.communicatePower > 999) { staticScript.communicatePower = 999; }
        // questReward[slot] is used as an index into itemsBelongings, adding one of that item.
        staticScript.itemsBelongings[staticScript.questReward[slot]] += 1;
        staticScript.questList[slot] = -1;
    }
}
