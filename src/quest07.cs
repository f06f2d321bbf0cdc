/*
 * Pays any quest this location completes, once, when its object starts. Each questList slot holds
 * a quest code, and -1 marks the slot as paid. Slot 1 pays for code 2. Slots 2 and 3 pay for codes
 * 5, 8, 11, 14 or 17, but only when the member tied to that code is partyMemberA or partyMemberB.
 * The completion sound and text appear once if anything was paid.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class quest07 : MonoBehaviour
{
    bool isCompleted;

    // Start is called before the first frame update
    void Start()
    {
        // Same reward as questOK(50, 1), written inline, and it also sets isCompleted.
        if (staticScript.questList[1] == 2)
        {
            isCompleted = true;
            staticScript.communicatePower += 50;
            if (staticScript.communicatePower > 999) { staticScript.communicatePower = 999; }
            staticScript.itemsBelongings[staticScript.questReward[1]] += 1;
            staticScript.questList[1] = -1;
        }

        // In this else-if chain only the first match pays, so at most one of slots 2 and 3 is paid
        // per start, even if both qualify.
        if (staticScript.questList[2] == 5 && (staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 5 && (staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 8 && (staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 8 && (staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 11 && (staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 11 && (staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 14 && (staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 14 && (staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori"))
        {
            questOK(150, 3);
        }
        else if (staticScript.questList[2] == 17 && (staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon"))
        {
            questOK(150, 2);
        }
        else if (staticScript.questList[3] == 17 && (staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon"))
        {
            questOK(150, 3);
        }

        if (isCompleted)
        {
            // The effects are spawned after all payments, and TextComplete is parented to the
            // object named Canvas.
            Instantiate(Resources.Load("object/AudioComplete"), transform);
            Instantiate(Resources.Load("object/eff/TextComplete"), GameObject.Find("Canvas").transform);
        }
    }

    /// <summary>
    /// communicatePower is capped at 999. The slot's reward id is the item index, and the slot is
    /// marked -1.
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
