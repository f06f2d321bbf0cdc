/*
 * Pays two kinds of quest on start and shows no completion effects. If slot 2 or 3 holds code 18,
 * it pays 250 power with no party condition, checking slot 2 first. Codes 26 to 30 then pay 300
 * when the member tied to that code is in the party. The two chains are separate, so one start can
 * pay both slots.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class quest15 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This is an else-if, so only one code-18 slot is paid per start, even if both hold 18.
        if (staticScript.questList[2] == 18)
        {
            staticScript.communicatePower += 250;
            if (staticScript.communicatePower > 999) { staticScript.communicatePower = 999; }
            staticScript.itemsBelongings[staticScript.questReward[2]] += 1;
            staticScript.questList[2] = -1;
        }
        else if (staticScript.questList[3] == 18)
        {
            staticScript.communicatePower += 250;
            if (staticScript.communicatePower > 999) { staticScript.communicatePower = 999; }
            staticScript.itemsBelongings[staticScript.questReward[3]] += 1;
            staticScript.questList[3] = -1;
        }

        // This chain runs after the code-18 block, so a slot it just set to -1 cannot match here.
        if (staticScript.questList[2] == 26 && (staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata"))
        {
            questOK(300, 2);
        }
        else if (staticScript.questList[3] == 26 && (staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata"))
        {

            questOK(300, 3);
        }
        else if (staticScript.questList[2] == 27 && (staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana"))
        {

            questOK(300, 2);
        }
        else if (staticScript.questList[3] == 27 && (staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana"))
        {

            questOK(300, 3);
        }
        else if (staticScript.questList[2] == 28 && (staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari"))
        {

            questOK(300, 2);
        }
        else if (staticScript.questList[3] == 28 && (staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari"))
        {

            questOK(300, 3);
        }
        else if (staticScript.questList[2] == 29 && (staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori"))
        {

            questOK(300, 2);
        }
        else if (staticScript.questList[3] == 29 && (staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori"))
        {

            questOK(300, 3);
        }
        else if (staticScript.questList[2] == 30 && (staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon"))
        {

            questOK(300, 2);
        }
        else if (staticScript.questList[3] == 30 && (staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon"))
        {

            questOK(300, 3);
        }

    }

    /// <summary>
    /// Adds power capped at 999, adds one reward item, and marks the slot as -1.
    /// </summary>
    void questOK(int communicatePower, int slot)
    {
        staticScript.communicatePower += communicatePower;
        // For example, 800 power plus a 300 reward gives 1100, which is capped to 999.
        if (staticScript.communicatePower > 999) { staticScript.communicatePower = 999; }
        // questReward[slot] is used as an index into itemsBelongings, adding one of that item.
        staticScript.itemsBelongings[staticScript.questReward[slot]] += 1;
        staticScript.questList[slot] = -1;
    }
}
