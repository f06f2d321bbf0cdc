/*
 * Start picks a display name, a portrait and a reputation array from party member A. It arms a
 * 3-second delay only when slot A is filled and slot B is empty; without that delay the dialogue
 * never begins. Update runs a step counter: each expired delay raises mission by one, and each odd
 * value shows one line and raises it to the next even value with a new 3-second wait. The lines
 * spoken at steps 5, 9 and 11 come from comparing reputation[0], [1] and [2].
 */
using UnityEngine;

/// <summary>
/// Plays a timed dialogue in which party member A says how their opinion changed, from the three
/// values in reputation.
/// </summary>
public class vacScript : MonoBehaviour {
	/// <summary>
	/// Message box found on MessageBoxHEG; every step sets both its portrait and its text.
	/// </summary>
	private megScript mgs;
	private int[] reputation;
	private string names = string.Empty;
	private string images = string.Empty;
	private float delayTime;
	/// <summary>
	/// Even values wait and odd values 1, 3, 5, 7, 9 and 11 each show a step; once past 11, no
	/// branch matches again.
	/// </summary>
	private int mission;

	// Use this for initialization
	void Start () {
		if(staticScript.partyMemberA != string.Empty && staticScript.partyMemberB == string.Empty) {
			delayTime = 3f;
		}
		mgs = GameObject.Find("MessageBoxHEG").GetComponent<megScript>();
		// Only party member A is read; a name not listed leaves reputation null.
		if(staticScript.partyMemberA == "Hinata") {
			names = "ひなた";
			images = "わたてんたちえ01";
			reputation = staticScript.ReputtationHinata;
		}
		if(staticScript.partyMemberA == "Hana") {
			names = "はな";
			images = "わたてんたちえ02";
			reputation = staticScript.ReputtationHana;
		}
		if(staticScript.partyMemberA == "Akari") {
			names = "あかり";
			images = "わたてんたちえ03";
			reputation = staticScript.ReputtationAkari;
		}
		if(staticScript.partyMemberA == "Koyori") {
			names = "こより";
			images = "わたてんたちえ04";
			reputation = staticScript.ReputtationKoyori;
		}
		if(staticScript.partyMemberA == "Kanon") {
			names = "かのん";
			images = "わたてんたちえ05";
			reputation = staticScript.ReputtationKanon;
		}
		// tutorialPara[7] makes the tutorial panel appear only once.
		if(staticScript.tutorialPara[7] == 0) {
			staticScript.tutorialPara[7] = 1;
			Instantiate(Resources.Load("object/vbox/turtorialPanel14"), GameObject.Find("Canvas").transform);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Clamping to 0 stops the countdown until a step sets a new delay.
		if(delayTime > 0) {
			delayTime -= Time.deltaTime;
			if(delayTime <= 0) {
				delayTime = 0;
				mission ++;
			}
		}
		if(mission == 1) {
			mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ06"));
			mgs.setText("ねぇ、" + names + "ちゃん、わたしのことどう思う？");
			mission ++;
			delayTime = 3f;
		}
		else if(mission == 3) {
			mgs.setImage(Resources.Load<Sprite>("image/tachie/" + images));
			// The form of address in the reply depends on who is speaking.
			if(names == "ひなた") {
				mgs.setText("みゃーねのこと...？");
			}
			else if(names == "こより") {
				mgs.setText("お姉さんのこと...？");
			}
			else {
				mgs.setText("みゃさんのこと...？");
			}
			mission ++;
			delayTime = 3f;
		}
		else if(mission == 5) {
			mgs.setImage(Resources.Load<Sprite>("image/tachie/" + images));
			string statement = string.Empty;
			// Values 2 and 1 pick their own opening sentence, and any other value takes the last
			// one. A connective is added only when the opinion changed between [0] and [1].
			if(reputation[0] == 2) {
				statement = "初めは素晴らしいのお姉さんと思います";
			}
			else if(reputation[0] == 1) {
				statement = "初めは普通のお姉さんと思います";
			}
			else {
				statement = "初めはだめの人と思います";
			}
			if(reputation[0] != reputation[1]) {
				statement += "が、";
			}
			mgs.setText(statement);
			mission ++;
			delayTime = 3f;
		}
		else if(mission == 7) {
			mgs.setImage(Resources.Load<Sprite>("image/tachie/" + images));
			string statement = string.Empty;
			// When [0] equals [1], step 7 has nothing to say and jumps straight to 9 without a
			// delay, so step 9 runs on the next frame.
			if(reputation[0] != reputation[1]) {
				statement = "でもね、やっぱりそうじゃない";
				mgs.setText(statement);
				mission ++;
				delayTime = 3f;
			}
			else {
				mission += 2;
			}
		}
		else if(mission == 9) {
			mgs.setImage(Resources.Load<Sprite>("image/tachie/" + images));
			string statement = string.Empty;
			if(reputation[2] == 2) {
				statement = "いまは素晴らしいと思っています";
			}
			else if(reputation[2] == 1) {
				statement = "いまは普通と思っています";
			}
			else {
				statement = "いまのはだめと思っています";
			}
			// Later checks overwrite the sentence chosen from reputation[2]; the last matching rule
			// wins.
			if(reputation[0] == reputation[2] && reputation[0] != reputation[1]) {
				if(reputation[0] == 2) {
					statement = "でも、素晴らしいですよ";
				}
				else if(reputation[0] == 1) {
					statement = "まぁ、普通でも悪くないね";
				}
				else {
					statement = "いまは全然だめ..";
				}
			}
			if(reputation[0] == reputation[2] && reputation[0] == reputation[1]) {
				if(reputation[0] == 2) {
					statement = "いまも素晴らしいと思っています";
				}
				else if(reputation[0] == 1) {
					statement = "いまも普通と思っています";
				}
				else {
					statement = "いまも全然だめ..";
				}
			}
			// The "でも、" prefix is added when each value differs from the one before it. For
			// example, {0,1,2} keeps the sentence chosen by reputation[2] and prefixes it.
			if(reputation[0] != reputation[1] && reputation[1] != reputation[2]) {
				statement = "でも、" + statement;
			}
			mgs.setText(statement);
			mission ++;
			delayTime = 3f;
		}
		else if(mission == 11) {
			mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ06"));
			// The closing line depends only on whether reputation[2] is nonzero.
			if(reputation[2] != 0) {
				mgs.setText("そっか、よかった...");
			}
			else {
				mgs.setText("やっぱりだめですか...");
			}
			// The next expired delay makes mission 13, which no branch handles, so the dialogue
			// ends.
			mission ++;
			delayTime = 3f;
		}
	}
}
