/*
 * Pays quest rewards when the object starts. Quest slots 2 and 3 of staticScript.questList are
 * checked for particular ids. A matching slot adds communicatePower, capped at 999, adds one of
 * the item in questReward for that slot to itemsBelongings, and is set to -1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class quest16 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Id 19 pays 250 with no party condition. Because of the else-if only one slot can match,
		// and when both hold 19, slot 2 wins.
		if(staticScript.questList[2] == 19) {
			staticScript.communicatePower += 250;
			if(staticScript.communicatePower > 999) {
				staticScript.communicatePower = 999;
			}
			staticScript.itemsBelongings[staticScript.questReward[2]] ++;
			staticScript.questList[2] = -1;
		}
		else if(staticScript.questList[3] == 19) {
			staticScript.communicatePower += 250;
			if(staticScript.communicatePower > 999) {
				staticScript.communicatePower = 999;
			}
			staticScript.itemsBelongings[staticScript.questReward[3]] ++;
			staticScript.questList[3] = -1;
		}

		// Ids 31 to 35 each need a named member in either party slot and pay 300. The first match
		// returns, so at most one is paid per Start. Checks run by id, slot 2 before slot 3: with
		// slot 2 at 35, slot 3 at 31 and Hinata in the party, only slot 3 is paid. Together with
		// id 19 above, one Start can pay two rewards.
		if(staticScript.questList[2] == 31) {
			if(staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata") {
				questOK(300, 2);
				return;
			}
		}
		if(staticScript.questList[3] == 31) {
			if(staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata") {
				questOK(300, 3);
				return;
			}
		}
		if(staticScript.questList[2] == 32) {
			if(staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana") {
				questOK(300, 2);
				return;
			}
		}
		if(staticScript.questList[3] == 32) {
			if(staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana") {
				questOK(300, 3);
				return;
			}
		}
		if(staticScript.questList[2] == 33) {
			if(staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari") {
				questOK(300, 2);
				return;
			}
		}
		if(staticScript.questList[3] == 33) {
			if(staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari") {
				questOK(300, 3);
				return;
			}
		}
		if(staticScript.questList[2] == 34) {
			if(staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori") {
				questOK(300, 2);
				return;
			}
		}
		if(staticScript.questList[3] == 34) {
			if(staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori") {
				questOK(300, 3);
				return;
			}
		}
		if(staticScript.questList[2] == 35) {
			if(staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon") {
				questOK(300, 2);
				return;
			}
		}
		if(staticScript.questList[3] == 35) {
			if(staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon") {
				questOK(300, 3);
			}
		}
	}

	/// <summary>
	/// Adds the given power clamped to 999, then adds one of the slot's reward item and clears
	/// questList at that slot.
	/// </summary>
	private void questOK(int communicatePower,int slot) {
		staticScript.communicatePower += communicatePower;
		if(staticScript.communicatePower > 999) {
			staticScript.communicatePower = 999;
		}
		staticScript.itemsBelongings[staticScript.questReward[slot]] ++;
		staticScript.questList[slot] = -1;
	}
}
