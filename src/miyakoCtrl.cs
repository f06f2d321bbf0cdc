/*
 * Moves the player character each frame and handles hits to it, keeping its state in fields shared
 * by Update and getDamage. Update reads one horizontal and one vertical direction from the virtual
 * joystick, two gamepad axes or the key bindings in staticScript.keySetting, flips the sprite by
 * negating localScale.x, and writes the Rigidbody2D horizontal velocity. getDamage applies
 * knockback and sets a stun (delayTime) and an invincibility time, which Update counts down; while
 * stunned, Update skips all input. A hit either removes a shield, scatters
 * staticScript.communicatePower as pickups, or, with no power left, marks the character dead.
 * shownPower makes the on-screen number count toward the shared power value.
 */
using UnityEngine;
using UnityEngine.UI;

public class miyakoCtrl : MonoBehaviour {
	/// <summary>
	/// Animator "mission" value restored when a stun ends, in Update or resetDelay.
	/// </summary>
	public int idomAni;
	/// <summary>
	/// When false, Update still runs the timers but stops before reading input, so velocity is no
	/// longer written.
	/// </summary>
	public bool canAction = true;
	public bool canJumps = true;
	public int runAni = 2;
	public GameObject hanaShiled;
	public GameObject koyoriShiled;
	/// <summary>
	/// While these two values differ, getDamage ignores every hit.
	/// </summary>
	public int isTmpInvicIn;
	public int isTmpInvicOut;
	/// <summary>
	/// Set by a jump and cleared only when vertical velocity reads exactly 0; while set, guarding
	/// and dashing are unavailable and air animation 4 is used.
	/// </summary>
	private bool onTheAir;
	/// <summary>
	/// Stun seconds: while above 0, Update returns before input and getDamage ignores hits.
	/// </summary>
	private float delayTime;
	private float invincibleTime;
	/// <summary>
	/// Replaced in Start by the x of the BorderLeft and BorderRight objects when both are found;
	/// moves are allowed only while x is strictly inside. If both keep the default 70, moving left
	/// needs x &gt; 70 and moving right needs x &lt; 70.
	/// </summary>
	private float borderLeft = 70;
	private float borderRight = 70;
	private Animator myAni;
	private VirtualJoystick vjStick;
	private VirtualButton btnX;
	private VirtualButton btnA;
	private VirtualButton btnB;
	private GameObject virtualBandOnOff;
	private GameObject virtualBandPlane;
	private GameObject MiyakoBar;
	private Text ImageHpText;
	private Camera c;
	private bool isHanaShiled;
	/// <summary>
	/// Seconds after load at which Update applies the closed state of the virtual pad once more.
	/// </summary>
	private float delayG = 0.2f;
	private bool isDie;

	private int shownPower;
	public void setMyAni(int mission) {
		myAni.SetInteger("mission", mission);
	}

	// Use this for initialization
	void Start () {
		myAni = GetComponent<Animator>();
		// Each try block swallows exceptions, so a missing object leaves its fields null; the
		// joystick and buttons are null-checked wherever they are read.
		try {
			virtualBandOnOff = GameObject.Find("ButtonCtrlPlaneOnOff");
			virtualBandPlane = GameObject.Find("PanelCtrls");
			// Flips the shared VirtualBandOpen flag, then shows or hides the pad panel and swaps
			// the switch sprite to match.
			virtualBandOnOff.GetComponent<Button>().onClick.AddListener(() => {
				staticScript.VirtualBandOpen = !staticScript.VirtualBandOpen;
				virtualBandPlane.SetActive(staticScript.VirtualBandOpen);
				if(staticScript.VirtualBandOpen) {
					virtualBandOnOff.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/switchA_on");
				}
				else {
					virtualBandOnOff.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/switchA_off");
				}
			});
		}
		catch {
		}
		try {
			vjStick = GameObject.Find("XYAxis").GetComponent<VirtualJoystick>();
			btnX = GameObject.Find("ImageX").GetComponent<VirtualButton>();
			btnA = GameObject.Find("ImageA").GetComponent<VirtualButton>();
			btnB = GameObject.Find("ImageB").GetComponent<VirtualButton>();
		}
		catch {
		}
		try {
			borderLeft = GameObject.Find("BorderLeft").transform.position.x;
			borderRight = GameObject.Find("BorderRight").transform.position.x;
		}
		catch {
		}
		c = Camera.main;
		MiyakoBar = GameObject.Find("MiyakoBar");
		ImageHpText = GameObject.Find("ImageHpText").GetComponentInChildren<Text>();
		// A nonzero ScenePosition is a carried-over spawn x; resetting it to 0 makes it apply
		// once, and 0 itself means "keep the placed position".
		if(staticScript.ScenePosition != 0f) {
			Vector3 posW = transform.position;
			posW.x = staticScript.ScenePosition;
			transform.position = posW;
			staticScript.ScenePosition = 0;
		}
		// The flag is set to true after a single flip, so only one scene start consumes it.
		if(!staticScript.isFaceLeft) {
			Vector3 scale = transform.localScale;
			scale.x *= -1;
			transform.localScale = scale;
			staticScript.isFaceLeft = true;
		}
		// Starting equal to the real value keeps the counter from animating at scene start.
		shownPower = staticScript.communicatePower;
		c.GetComponent<cameraFollow>().setPositionNow();
	}

	public void hanaOpen() {
		hanaShiled.SetActive(true);
		isHanaShiled = true;
	}

	/// <summary>
	/// Adds to any remaining invincibility, unlike setInvincibleTime, which replaces it.
	/// </summary>
	public void KoyoriOpen(float invTimes) {
		koyoriShiled.SetActive(true);
		invincibleTime += invTimes;
	}

	public void setInvincibleTime(float seconds) {
		invincibleTime = seconds;
	}

	public void getDamage(float direction) {
		if(isDie) {
			return;
		}
		if(delayTime > 0 || invincibleTime > 0 || isTmpInvicIn != isTmpInvicOut) {
			return;
		}
		// Guard check: a grounded character holding the guard key (keySetting[5]) or X takes no
		// hit unless the direction sign matches the scale sign. For example, direction -1 with
		// scale.x 1 is blocked; direction 0 can be blocked at either scale.
		if(!((direction < 0 && transform.localScale.x < 0) || (direction > 0 && transform.localScale.x > 0))) {
			if(Input.GetKey((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[5])) || (btnX != null && btnX.isDown)) {
				if(!onTheAir) {
					return;
				}
			}
		}
		// Knockback goes opposite to the sign of direction; the flip makes the character face the
		// other way (negative direction leaves a positive scale, which Update also gives for left
		// input).
		if(direction < 0) {
			GetComponent<Rigidbody2D>().AddForce(new Vector3(7, 7, 0), ForceMode2D.Impulse);
			if(transform.localScale.x < 0) {
				transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, 1);
			}
		}
		else {
			GetComponent<Rigidbody2D>().AddForce(new Vector3(-7, 7, 0), ForceMode2D.Impulse);
			if(transform.localScale.x > 0) {
				transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, 1);
			}
		}
		// Invincibility (3 s) lasts one second beyond the stun (2 s).
		myAni.SetInteger("mission", 17);
		delayTime = 2f;
		invincibleTime = 3f;
		if(isHanaShiled) {
			hanaShiled.SetActive(false);
			isHanaShiled = false;
		}
		else {
			// With no power left, one skillDbs[4] charge is spent if Hinata is in the party, and
			// the method returns alive; the stun and invincibility above are already set.
			if(staticScript.communicatePower == 0) {
				if(staticScript.skillDbs[4].number > 0) {
					if(staticScript.partyMemberA == "Hinata" || staticScript.partyMemberB == "Hinata") {
						staticScript.skillDbs[4].number --;
						Instantiate(Resources.Load<GameObject>("object/eff/[Effect]SkillHinata03"), transform.position + new Vector3(0f, 10f, 0f), new Quaternion());
						return;
					}
				}
				isDie = true;
				Instantiate(Resources.Load<GameObject>("object/ImageMask"), GameObject.Find("Canvas").transform);
			}
			else {
				// Power leaves as pickups of at most 100 each until it reaches 0. The X force
				// grows by 50 and the Y gain shrinks by 20 per pickup: with 250 power the pickups
				// are 100, 100 and 50, pushed with (-200,600), (-150,680) and (-100,740).
				float addForcesX = -200f;
				float addForcesY = 600f;
				float riseStep = 80f;
				for(; staticScript.communicatePower > 0; ) {
					GameObject pickup = Instantiate(Resources.Load<GameObject>("object/CommunicationPower"), transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
					if(staticScript.communicatePower >= 100) {
						pickup.GetComponent<ComPowScript>().values = 100;
						staticScript.communicatePower -= 100;
					}
					else {
						pickup.GetComponent<ComPowScript>().values = staticScript.communicatePower;
						staticScript.communicatePower = 0;
					}
					pickup.GetComponent<Rigidbody2D>().gravityScale = 1;
					pickup.GetComponent<Rigidbody2D>().AddForce(new Vector3(addForcesX, addForcesY, 0));
					addForcesX += 50f;
					addForcesY += riseStep;
					riseStep -= 20f;
				}
			}
		}
	}
	/// <summary>
	/// Ends a stun early and restores idle animation; invincibility keeps running.
	/// </summary>
	public void resetDelay() {
		if(delayTime > 0) {
			delayTime = 0;
			myAni.SetInteger("mission", idomAni);
		}
	}
	// Update is called once per frame
	void Update () {
		if(delayG > 0) {
			delayG -= Time.deltaTime;
			if(delayG <= 0 && !staticScript.VirtualBandOpen && virtualBandPlane != null && virtualBandOnOff != null) {
				virtualBandPlane.SetActive(staticScript.VirtualBandOpen);
				virtualBandOnOff.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/switchA_off");
			}
		}
		// A dead character still runs the delayG step above, then stops here.
		if(isDie) {
			return;
		}

		MiyakoBar.transform.position = new Vector3(transform.position.x, c.ViewportToWorldPoint(new Vector3(0.0f, 0.8f, 0.0f)).y, 0.0f);
		// Steps 10 at a time while more than 10 away, then 1 per frame: from 0 toward 25 it shows
		// 10, 20, 21 and so on up to 25.
		if(shownPower < staticScript.communicatePower - 10) {
			shownPower += 10;
		}
		else if(shownPower < staticScript.communicatePower) {
			shownPower ++;
		}
		else if(shownPower > staticScript.communicatePower + 10) {
			shownPower -= 10;
		}
		else if(shownPower > staticScript.communicatePower) {
			shownPower --;
		}
		ImageHpText.text = shownPower.ToString();
		Vector3 move = new Vector3(0.0f, 0.0f, 0.0f);
		if(invincibleTime > 0f) {
			invincibleTime -= Time.deltaTime;
			// Runs after hits as well, since getDamage also sets invincibleTime.
			if(invincibleTime <= 0f && koyoriShiled != null) {
				koyoriShiled.SetActive(false);
			}
		}
		// Returning here writes no velocity, so knockback motion plays out under physics.
		if(delayTime > 0f) {
			delayTime -= Time.deltaTime;
			if(delayTime <= 0f) {
				myAni.SetInteger("mission", idomAni);
			}
			return;
		}
		if(!canAction) {
			return;
		}
		bool runLeft = false;
		bool runRight = false;
		bool runDown = false;
		bool runUp = false;
		// The first source that gives a direction wins: joystick, "X axis", "6th axis", then keys
		// 0 and 1. The vertical checks below follow the same order, with a negative "Y axis" or
		// "7th axis" counted as up.
		if(vjStick != null && vjStick.InputDirection.x < 0) {
			runLeft = true;
		}
		else if(vjStick != null && vjStick.InputDirection.x > 0) {
			runRight = true;
		}
		else if(Input.GetAxis ("X axis") < -0.5f) {
			runLeft = true;
		}
		else if(Input.GetAxis ("X axis") > 0.5f) {
			runRight = true;
		}
		else if(Input.GetAxis ("6th axis") < -0.5f) {
			runLeft = true;
		}
		else if(Input.GetAxis ("6th axis") > 0.5f) {
			runRight = true;
		}
		else if(Input.GetKey((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[0]))) {
			runLeft = true;
		}
		else if(Input.GetKey((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[1]))) {
			runRight = true;
		}
		if(vjStick != null && vjStick.InputDirection.y > 0) {
			runUp = true;
		}
		else if(vjStick != null && vjStick.InputDirection.y < 0) {
			runDown = true;
		}
		else if(Input.GetAxis ("Y axis") < -0.5f) {
			runUp = true;
		}
		else if(Input.GetAxis ("Y axis") > 0.5f) {
			runDown = true;
		}
		else if(Input.GetAxis ("7th axis") < -0.5f) {
			runUp = true;
		}
		else if(Input.GetAxis ("7th axis") > 0.5f) {
			runDown = true;
		}
		else if(Input.GetKey((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[2]))) {
			runUp = true;
		}
		else if(Input.GetKey((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[3]))) {
			runDown = true;
		}
		// Left input leaves scale.x positive and right input leaves it negative.
		if(runLeft) {
			if(transform.localScale.x < 0) {
				transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, 1);
			}
		}
		else if(runRight) {
			if(transform.localScale.x > 0) {
				transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, 1);
			}
		}
		// In the frame that clears onTheAir, the else branch is skipped, so a jump can start no
		// earlier than the next frame.
		if(onTheAir) {
			if(GetComponent<Rigidbody2D>().velocity.y == 0) {
				onTheAir = false;
			}
		}
		else if(Input.GetKeyDown((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[6])) || (btnA != null && btnA.isDown)) {
			if(canJumps) {
				if(btnA != null) {
					// Clearing the virtual A flag makes a held touch button jump only once.
					btnA.isDown = false;
				}
				if(GetComponent<Rigidbody2D>().velocity.y == 0 && !onTheAir) {
					onTheAir = true;
					GetComponent<Rigidbody2D>().AddForce(new Vector3(0, 20f, 0), ForceMode2D.Impulse);
				}
			}
		}
		// Guarding on the ground takes priority over movement: horizontal speed is 0 and animation
		// 5, 6 or 7 follows the vertical input.
		if((Input.GetKey((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[5])) || (btnX != null && btnX.isDown)) && !onTheAir) {
			move = new Vector3(0.0f, 0.0f, 0.0f);
			if(runUp) {
				myAni.SetInteger("mission", 5);
			}
			else if(runDown) {
				myAni.SetInteger("mission", 6);
			}
			else {
				myAni.SetInteger("mission", 7);
			}
		}
		else if(runLeft && borderLeft < transform.position.x) {
			if(onTheAir) {
				myAni.SetInteger("mission", 4);
				move = new Vector3(-5f,0,0);
			}
			else if(Input.GetKey((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[7])) || (btnB != null && btnB.isDown)) {
				myAni.SetInteger("mission", runAni);
				move = new Vector3(-10f,0,0);
			}
			else {
				myAni.SetInteger("mission", 1);
				move = new Vector3(-5f,0,0);
			}
		}
		else if(runRight && borderRight > transform.position.x) {
			if(onTheAir) {
				myAni.SetInteger("mission", 4);
				move = new Vector3(5f,0,0);
			}
			else if(Input.GetKey((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[7])) || (btnB != null && btnB.isDown)) {
				myAni.SetInteger("mission", runAni);
				move = new Vector3(10f,0,0);
			}
			else {
				myAni.SetInteger("mission", 1);
				move = new Vector3(5f,0,0);
			}
		}
		else {
			if(onTheAir) {
				myAni.SetInteger("mission", 4);
			}
			else {
				myAni.SetInteger("mission", 0);
			}
		}
		// Only horizontal velocity is replaced; the physics vertical velocity is kept, so jumps
		// and falls continue.
		move.y = GetComponent<Rigidbody2D>().velocity.y;
		GetComponent<Rigidbody2D>().velocity = move;
	}
}
