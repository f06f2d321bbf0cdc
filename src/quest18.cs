/*
 * Pays quest rewards when the object starts. Quest slots 2 and 3 of staticScript.questList are
 * checked for particular ids. A matching slot adds communicatePower, capped at 999, adds one of
 * the slot's reward item, and is set to -1 so it cannot pay again.
 */
using UnityEngine;

public class quest18 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Id 20 pays 250 whatever the party is. The else-if limits this to one slot, and slot 2 is
		// chosen when both hold 20.
		if(staticScript.questList[2] == 20) {
			staticScript.communicatePower += 250;
			if(staticScript.communicatePower > 999) {
				staticScript.communicatePower = 999;
			}
			staticScript.itemsBelongings[staticScript.questReward[2]] ++;
			staticScript.questList[2] = -1;
		}
		else if(staticScript.questList[3] == 20) {
			staticScript.communicatePower += 250;
			if(staticScript.communicatePower > 999) {
				staticScript.communicatePower = 999;
			}
			staticScript.itemsBelongings[staticScript.questReward[3]] ++;
			staticScript.questList[3] = -1;
		}

		// Ids 36 to 40 each need their named member in party slot A or B and pay 300. Checking
		// runs id by id, slot 2 then slot 3, and returns on the first match. So with slot 2 at 40
		// and slot 3 at 36, and both members present, only slot 3 is paid. An id-20 slot cleared
		// above reads -1 here and cannot match.
		if(staticScript.questList[2] == 36) {
			if(staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata") {
				questOK(300, 2);
				return;
			}
		}
		if(staticScript.questList[3] == 36) {
			if(staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata") {
				questOK(300, 3);
				return;
			}
		}
		if(staticScript.questList[2] == 37) {
			if(staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana") {
				questOK(300, 2);
				return;
			}
		}
		if(staticScript.questList[3] == 37) {
			if(staticScript.partyMemberA == "Hana" || staticScript.partyMemberB == "Hana") {
				questOK(300, 3);
				return;
			}
		}
		if(staticScript.questList[2] == 38) {
			if(staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari") {
				questOK(300, 2);
				return;
			}
		}
		if(staticScript.questList[3] == 38) {
			if(staticScript.partyMemberA == "Akari" || staticScript.partyMemberB == "Akari") {
				questOK(300, 3);
				return;
			}
		}
		if(staticScript.questList[2] == 39) {
			if(staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori") {
				questOK(300, 2);
				return;
			}
		}
		if(staticScript.questList[3] == 39) {
			if(staticScript.partyMemberA == "Koyori" || staticScript.partyMemberB == "Koyori") {
				questOK(300, 3);
				return;
			}
		}
		if(staticScript.questList[2] == 40) {
			if(staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon") {
				questOK(300, 2);
				return;
			}
		}
		if(staticScript.questList[3] == 40) {
			if(staticScript.partyMemberA == "Kanon" || staticScript.partyMemberB == "Kanon") {
				questOK(300, 3);
			}
		}
	}

	/// <summary>
	/// Clamps the score to 999 after adding, then grants the slot's reward item and writes -1 at the
	/// slot given.
	/// </summary>
	private void questOK(int communicatePower, int slot) {
		staticScript.communicatePower += communicatePower;
		if(staticScript.communicatePower > 999) {
			staticScript.communicatePower = 999;
		}
		staticScript.itemsBelongings[staticScript.questReward[slot]] ++;
		staticScript.questList[slot] = -1;
	}
}
