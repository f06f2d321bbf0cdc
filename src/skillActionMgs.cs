/*
 * Runs the skill bar for up to two companions, slots A and B. Start looks up the scene objects and
 * buttons, fills skillActions, then spawns each slot's companion prefab and picks its starting
 * skill. Each frame Update shows the remaining uses of each selected skill and reads keys, one
 * shared axis and the virtual buttons. A press either casts the selected skill, which spends a use
 * subject to cooldown, the hide lock and the Koyori free cast, or cycles the selection through
 * that member's block of IDs. Slot names, selections, use counts and key bindings live in
 * staticScript, and one skill ID indexes both skillDbs and skillActions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class skillActionMgs : MonoBehaviour
{
    /// <summary>
    /// Slot icons: skillIcon1 belongs to slot A and skillIcon2 to slot B. The child Text of each
    /// (tty1, tty2) shows the selected skill's remaining uses.
    /// </summary>
    private GameObject skillIcon1;
    private GameObject skillIcon2;

    /// <summary>
    /// Spawned companion instances for slots A and B. Each is null when its slot is empty or
    /// spawning failed, and it is passed to the skill action as its target.
    /// </summary>
    private GameObject tennsiA;
    private GameObject tennsiB;
    
    /// <summary>
    /// Scene object that several skills move or spawn effects on directly. The two borders limit
    /// HanaTelepost's dash.
    /// </summary>
    private GameObject miyako;
    private GameObject leftBorder;
    private GameObject rightBorder;

    private Text tty1;
    private Text tty2;

    /// <summary>
    /// On-screen buttons: S1 and S2 cast slot A's or B's skill, C1 and C2 cycle its selection.
    /// Update clears isDown after reading it, so one press acts once.
    /// </summary>
    private VirtualButton btnS1;
    private VirtualButton btnS2;
    private VirtualButton btnC1;
    private VirtualButton btnC2;

    /// <summary>
    /// Set when the axis triggers a cycle and cleared only once the axis is back within ±0.5, so
    /// holding the stick past the threshold cycles just one step.
    /// </summary>
    private bool isIn;

    /// <summary>
    /// Set by AkariSkill05; nothing in this class clears it.
    /// </summary>
    private bool isAkari05Open;

    /// <summary>
    /// Seconds during which casting is blocked for both slots. Hide sets it and Update counts it
    /// down; cycling is not blocked.
    /// </summary>
    private float hideTime;
    /// <summary>
    /// Index in this list is the skill ID: skillActions[i] runs staticScript.skillDbs[i], so the
    /// order in setSkillActions must match the skill table.
    /// </summary>
    List<Action<GameObject>> skillActions = new List<Action<GameObject>>();

    /// <summary>
    /// While true, the next successful cast by either slot spends no use; that cast clears the flag
    /// and hides koyoriFinalEffect.
    /// </summary>
    private bool koyoriFinal;
    /// <summary>
    /// Created on the first KoyoriFinalSkill and toggled active on later casts rather than spawned
    /// again.
    /// </summary>
    private GameObject koyoriFinalEffect;

    /// <summary>
    /// setSkillActions must run before setInitializeSkill. Every lookup uses a fixed object name,
    /// and a name missing from the scene makes the following GetComponent calls throw here.
    /// </summary>
    void Start ()
    {
        skillIcon1 = GameObject.Find("Skill1Icon");
        skillIcon2 = GameObject.Find("Skill2Icon");
        miyako = GameObject.Find("DollMiyako");
        leftBorder = GameObject.Find("BorderLeft");
        rightBorder = GameObject.Find("BorderRight");
        tty1 = skillIcon1.GetComponentInChildren<Text>();
        tty2 = skillIcon2.GetComponentInChildren<Text>();

        btnS1 = GameObject.Find("ImageS1").GetComponent<VirtualButton>();
        btnS2 = GameObject.Find("ImageS2").GetComponent<VirtualButton>();
        btnC1 = GameObject.Find("ImageC1").GetComponent<VirtualButton>();
        btnC2 = GameObject.Find("ImageC2").GetComponent<VirtualButton>();

        setSkillActions();
        setInitializeSkill();
    }

    /// <summary>
    /// Sends each spawned companion to its own chair stop point and skips empty slots.
    /// </summary>
    public void setTableModeOn()
    {
        if (tennsiA != null)
        {
            tennsiA.GetComponent<partyCtrl>().turnToTableMode("StopPointChairA");
        }
        if (tennsiB != null)
        {
            tennsiB.GetComponent<partyCtrl>().turnToTableMode("StopPointChairB");
        }
    }

    public void setTableModeOff()
    {
        if (tennsiA != null)
        {
            tennsiA.GetComponent<partyCtrl>().tableModeOff();
        }
        if (tennsiB != null)
        {
            tennsiB.GetComponent<partyCtrl>().tableModeOff();
        }
    }

    /// <summary>
    /// Spawns slot A at z 200 and slot B at z 300, and sets each slot's starting selection and
    /// icon.
    /// </summary>
    private void setInitializeSkill()
    {
        if(staticScript.partyMemberA != string.Empty)
        {
            try
            {
                tennsiA = Resources.Load<GameObject>("object/tensi/Doll" + staticScript.partyMemberA);
                // partyPosition is written on the loaded prefab before Instantiate, so the value
                // is already in place when the copy is made.
                tennsiA.GetComponent<partyCtrl>().partyPosition = staticScript.partyMemberAPos;
                tennsiA = Instantiate(tennsiA, new Vector3(0f, 0f, 200f), new Quaternion());
                // A negative selection means nothing has been chosen yet, so it falls back to the
                // member's first ID; Akari gets 10.
                if (staticScript.SkillSelectedA < 0)
                {
                    staticScript.SkillSelectedA = getFirstSkillID(staticScript.partyMemberA);
                }
                skillIcon1.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/icon/" + staticScript.skillDbs[staticScript.SkillSelectedA].iconPic);
            }
            catch
            {
                // Any exception above lands here, for example a missing prefab making Load return
                // null. The slot gets no companion and the blank icon, but partyMemberA stays set.
                tennsiA = null;
                skillIcon1.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/squarebutton4");
            }

        }
        else
        {
            skillIcon1.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/squarebutton4");
        }

        if (staticScript.partyMemberB != string.Empty)
        {
            try
            {
                tennsiB = Resources.Load<GameObject>("object/tensi/Doll" + staticScript.partyMemberB);
                tennsiB.GetComponent<partyCtrl>().partyPosition = staticScript.partyMemberBPos;
                tennsiB = Instantiate(tennsiB, new Vector3(0f, 0f, 300f), new Quaternion());
                if (staticScript.SkillSelectedB < 0)
                {
                    staticScript.SkillSelectedB = getFirstSkillID(staticScript.partyMemberB);
                }
                skillIcon2.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/icon/" + staticScript.skillDbs[staticScript.SkillSelectedB].iconPic);
            }
            catch
            {
                tennsiB = null;
                skillIcon2.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/squarebutton4");
            }
        }
        else
        {
            skillIcon2.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/squarebutton4");
        }
    }

    /// <summary>
    /// First skill ID per companion, or -1 for an unknown name. This must agree with the skillActions order.
    /// </summary>
    private int getFirstSkillID(string memberName)
    {
        if (memberName == "Hinata")
        {
            return 0;
        }
        else if (memberName == "Hana")
        {
            return 5;
        }
        else if (memberName == "Akari")
        {
            return 10;
        }
        else if (memberName == "Koyori")
        {
            return 15;
        }
        else if (memberName == "Kanon")
        {
            return 20;
        }
        else
        {
            // -1 marks an unknown name. When cycling, Update uses it to clear the slot.
            return -1;
        }
    }

    /// <summary>
    /// Highest ID reached when cycling. Hinata stops at 3, which leaves ID 4 out; every other
    /// member ends at its first ID plus 4.
    /// </summary>
    private int getLastSkillID(string memberName)
    {
        if (memberName == "Hinata")
        {
            return 3;
        }
        else if (memberName == "Hana")
        {
            return 9;
        }
        else if (memberName == "Akari")
        {
            return 14;
        }
        else if (memberName == "Koyori")
        {
            return 19;
        }
        else if (memberName == "Kanon")
        {
            return 24;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Gathers the skills marked isOpen from the member's ID range, in ID order. Hinata's range is
    /// 0-3, and an unknown name yields an empty list.
    /// </summary>
    private List<skillItems> setSkillList(string memberName)
    {
        List<skillItems> tempSkillList = new List<skillItems>();
        if (memberName == "Hinata")
        {
            for (int i = 0; 4 > i; i++)
            {
                if (staticScript.skillDbs[i].isOpen)
                {
                    tempSkillList.Add(staticScript.skillDbs[i]);
                }
            }
        }
        else if (memberName == "Hana")
        {
            for(int i = 5; 10 > i; i++)
            {
                if (staticScript.skillDbs[i].isOpen)
                {
                    tempSkillList.Add(staticScript.skillDbs[i]);
                }
            }
        }
        else if (memberName == "Akari")
        {
            for (int i = 10; 15 > i; i++)
            {
                if (staticScript.skillDbs[i].isOpen)
                {
                    tempSkillList.Add(staticScript.skillDbs[i]);
                }
            }
        }
        else if (memberName == "Koyori")
        {
            for (int i = 15; 20 > i; i++)
            {
                if (staticScript.skillDbs[i].isOpen)
                {
                    tempSkillList.Add(staticScript.skillDbs[i]);
                }
            }
        }
        else if (memberName == "Kanon")
        {
            for (int i = 20; 25 > i; i++)
            {
                if (staticScript.skillDbs[i].isOpen)
                {
                    tempSkillList.Add(staticScript.skillDbs[i]);
                }
            }
        }

        return tempSkillList;
    }

    void Update()
    {
        // hideTime can dip a little below zero; only a value above zero counts as locked.
        if(hideTime > 0)
        {
            hideTime -= Time.deltaTime;
        }

        // This indexes skillDbs with SkillSelectedA, so a filled slot needs a valid selection
        // every frame.
        if(staticScript.partyMemberA != string.Empty)
        {
            tty1.text = staticScript.skillDbs[staticScript.SkillSelectedA].number.ToString();
        }
        else
        {
            tty1.text = string.Empty;
        }
        if(staticScript.partyMemberB != string.Empty)
        {
            tty2.text = staticScript.skillDbs[staticScript.SkillSelectedB].number.ToString();
        }
        else
        {
            tty2.text = string.Empty;
        }

        // Re-arms axis cycling once the stick is back near centre (see isIn).
        if (Mathf.Abs(Input.GetAxis("3th axis")) < 0.5f)
        {
            isIn = false;
        }

        // An empty slot ignores both casting and cycling input.
        if(staticScript.partyMemberA == string.Empty)
        {
        }
        else if (Input.GetKeyDown((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[8])) || btnS1.isDown)
        {
            // keySetting 8 to 11 are cast A, cast B, cycle A and cycle B. Each must name a KeyCode
            // member, or Enum.Parse throws while the slot is filled.
            btnS1.isDown = false;
            // These early returns leave Update entirely, so slot B's input is not read in this
            // frame.
            if(staticScript.skillDbs[staticScript.SkillSelectedA].number <= 0)
            {
                return;
            }

            if (hideTime > 0)
            {
                return;
            }

            // checkDelay decides whether the companion's cooldown allows a skill with this cd.
            // When it returns false, nothing is spent and no action runs.
            if (tennsiA.GetComponent<partyCtrl>().checkDelay(staticScript.skillDbs[staticScript.SkillSelectedA].cd))
            {
                // The use is taken before the action runs. KoyoriFinalSkill therefore costs a use
                // itself, and only the cast after it is free.
                if (!koyoriFinal)
                {
                    staticScript.skillDbs[staticScript.SkillSelectedA].number--;
                }
                else
                {
                    koyoriFinal = false;
                    koyoriFinalEffect.SetActive(false);
                }
                // The selected ID indexes skillActions directly, and the companion instance is the
                // argument.
                skillActions[staticScript.SkillSelectedA](tennsiA);

            }
        }
        else if(Input.GetAxis("3th axis") > 0.5f && !isIn || Input.GetKeyDown((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[10])) || btnC1.isDown)
        {
            // && binds tighter than ||. The axis test counts only while isIn is false, but the key
            // and the virtual button each trigger on their own.
            btnC1.isDown = false;
            isIn = true;

            // An unknown member name empties the slot instead of cycling.
            if (getFirstSkillID(staticScript.partyMemberA) == -1)
            {
                staticScript.partyMemberA = string.Empty;
                skillIcon1.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/squarebutton4");
                return;
            }

            // Wraps once the selection reaches the last ID. For Hana, whose last ID is 9: from 8
            // the test 8 > 8 fails and the selection becomes 9; from 9 the test 9 > 8 holds and it
            // wraps to 5.
            if (staticScript.SkillSelectedA > getLastSkillID(staticScript.partyMemberA) - 1)
            {
                staticScript.SkillSelectedA = getFirstSkillID(staticScript.partyMemberA);
            }
            else
            {
                staticScript.SkillSelectedA++;
            }
            skillIcon1.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/icon/" + staticScript.skillDbs[staticScript.SkillSelectedA].iconPic);
            
        }

        // Slot B mirrors slot A but uses the negative side of the same axis, so one stick cycles
        // both slots.
        if (staticScript.partyMemberB == string.Empty)
        {
        }
        else if (Input.GetKeyDown((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[9])) || btnS2.isDown)
        {
            btnS2.isDown = false;
            if (staticScript.skillDbs[staticScript.SkillSelectedB].number <= 0)
            {
                return;
            }

            if (hideTime > 0)
            {
                return;
            }

            // koyoriFinal is shared, so a free cast earned through slot A can be spent by slot B.
            if (tennsiB.GetComponent<partyCtrl>().checkDelay(staticScript.skillDbs[staticScript.SkillSelectedB].cd))
            {
                if (!koyoriFinal)
                {
                    staticScript.skillDbs[staticScript.SkillSelectedB].number--;
                }
                else
                {
                    koyoriFinal = false;
                    koyoriFinalEffect.SetActive(false);
                }
                skillActions[staticScript.SkillSelectedB](tennsiB);

            }
        }
        else if (Input.GetAxis("3th axis") < -0.5f && !isIn || Input.GetKeyDown((KeyCode)System.Enum.Parse(typeof(KeyCode), staticScript.keySetting[11])) || btnC2.isDown)
        {
            btnC2.isDown = false;
            isIn = true;

            if (getFirstSkillID(staticScript.partyMemberB) == -1)
            {
                staticScript.partyMemberB = string.Empty;
                skillIcon2.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/squarebutton4");
                return;
            }

            if (staticScript.SkillSelectedB > getLastSkillID(staticScript.partyMemberB) - 1)
            {
                staticScript.SkillSelectedB = getFirstSkillID(staticScript.partyMemberB);
            }
            else
            {
                staticScript.SkillSelectedB++;
            }
            skillIcon2.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/icon/" + staticScript.skillDbs[staticScript.SkillSelectedB].iconPic);

        }
    }

    /// <summary>
    /// Fills skillActions in skill-ID order. Each companion owns five IDs: Hinata 0-4, Hana 5-9,
    /// Akari 10-14, Koyori 15-19, Kanon 20-24. Hinata has only four actions, so defaultSkill sits at
    /// ID 4 to keep Hana's block starting at 5.
    /// </summary>
    private void setSkillActions()
    {
        skillActions.Add(AngelBash); //Hinata
        skillActions.Add(HinataShield);
        skillActions.Add(HinataSkill03);
        skillActions.Add(HinataCannon);

        skillActions.Add(defaultSkill);
        skillActions.Add(HanaTelepost); //Hana
        skillActions.Add(HanaShiled);
        skillActions.Add(angelBow);
        skillActions.Add(angelSmile);
        skillActions.Add(HanaReport);

        skillActions.Add(Meromero); //Akari
        skillActions.Add(AkariSkill02);
        skillActions.Add(AkariSkill03);
        skillActions.Add(AkariSkill04);
        skillActions.Add(AkariSkill05);

        skillActions.Add(KoyoriSkill01); //Koyori
        skillActions.Add(KoyoriSkill02);
        skillActions.Add(Hide);
        skillActions.Add(KoyoriTurnAround);
        skillActions.Add(KoyoriFinalSkill);

        skillActions.Add(KanonSupport);
        skillActions.Add(KanonSkil02);
        skillActions.Add(KanonBack);
        skillActions.Add(KanonWarp);
        skillActions.Add(KanonSkil05);
    }

    /// <summary>
    /// Filler at ID 4. Cycling never selects it, because Hinata wraps after 3.
    /// </summary>
    private void defaultSkill(GameObject go)
    {
        Debug.Log("isDefault");
    }

    /// <summary>
    /// Places the effect 3 units toward +x when the companion's x scale is negative and toward -x
    /// otherwise, always 5 units up.
    /// </summary>
    private void AngelBash(GameObject go)
    {
        if (go.transform.localScale.x < 0)
        {
            Instantiate(Resources.Load<GameObject>("object/eff/[Effect]SkillHinataAttack"), go.transform.position + new Vector3(3f, 5f, 0f), new Quaternion());
        }
        else
        {
            Instantiate(Resources.Load<GameObject>("object/eff/[Effect]SkillHinataAttack"), go.transform.position + new Vector3(-3f, 5f, 0f), new Quaternion());
        }
    }

    /// <summary>
    /// followPoint is set on the loaded prefab before Instantiate, so the spawned shield starts out
    /// tied to this companion.
    /// </summary>
    private void HinataShield(GameObject go)
    {
        GameObject shieldObj = Resources.Load<GameObject>("object/eff/[Effect]SkillHinata02");
        shieldObj.GetComponent<bulletFollowScript>().followPoint = go;
        Instantiate(shieldObj, go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
    }

    /// <summary>
    /// Acts on miyako, not on the companion. It does nothing if miyako was not found in Start;
    /// otherwise it spawns the effect above miyako and calls resetDelay.
    /// </summary>
    private void HinataSkill03(GameObject go)
    {
        if(miyako == null)
        {
            return;
        }

        Instantiate(Resources.Load<GameObject>("object/eff/[Effect]SkillHinata03"), miyako.transform.position + new Vector3(0f, 10f, 0f), new Quaternion());
        miyako.GetComponent<miyakoCtrl>().resetDelay();
    }

    /// <summary>
    /// Only the spawned copy is flipped, so a companion with negative scale gets a mirrored cannon
    /// and the prefab keeps its own scale.
    /// </summary>
    private void HinataCannon(GameObject go)
    {
        GameObject cannon = Instantiate(Resources.Load<GameObject>("object/eff/[Effect]SkillHinata01"), go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
        if (go.transform.localScale.x < 0)
        {
            cannon.transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Moves miyako, not the companion, up to 20 units sideways and 5 up. A positive x scale sends
    /// it left, any other sends it right, and the border limits the distance.
    /// </summary>
    private void HanaTelepost(GameObject go)
    {
        float dashPlus = 20f;

        if (miyako.transform.localScale.x > 0)
        {
            // With leftBorder at x 0: miyako at 12 gives -12 and lands on the border; miyako at 50
            // gives -20.
            if (miyako.transform.position.x - leftBorder.transform.position.x < 20f)
            {
                dashPlus = (miyako.transform.position.x - leftBorder.transform.position.x) * -1;
            }
            else { dashPlus *= -1; }

            // Already at or past the border: there is no sideways move, though the 5-unit lift
            // still applies.
            if (miyako.transform.position.x <= leftBorder.transform.position.x)
            {
                dashPlus = 0f;
            }
        }
        else
        {
            // The right side is limited only when the gap is under 20; otherwise dashPlus keeps
            // +20. A miyako past the border has a negative gap, which is under 20, so the inner
            // test catches it.
            if (rightBorder.transform.position.x - miyako.transform.position.x < 20f)
            {
                dashPlus = rightBorder.transform.position.x - miyako.transform.position.x;
                
                if (rightBorder.transform.position.x <= miyako.transform.position.x)
                {
                    dashPlus = 0f;
                }
            }
        }

        // The second circle marks the destination; its y offset of 12 is the usual 7 plus the
        // 5-unit lift.
        Instantiate(Resources.Load<GameObject>("object/eff/CircleZoomIn"), miyako.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
        Instantiate(Resources.Load<GameObject>("object/eff/CircleZoomOut"), miyako.transform.position + new Vector3(dashPlus, 12f, 0f), new Quaternion());



        miyako.transform.position += new Vector3(dashPlus, 5f, 0f);
    }

    private void HanaShiled(GameObject go)
    {
        // Any exception from finding miyakoCtrl or from hanaOpen is caught and ignored.
        try
        {
            miyako.GetComponent<miyakoCtrl>().hanaOpen();
        }
        catch
        {
            return;
        }
    }

    /// <summary>
    /// Fires 12 arrows from just above the top of the screen over the companion. Their angles start
    /// at 60 degrees and step 2 degrees; the steps go the other way when facing right, starting at
    /// 120. Each arrow waits 0.1 s longer than the one before, so the volley spans 1.1 s.
    /// </summary>
    private void angelBow(GameObject go)
    {
        Vector3 shootPosition = new Vector3(go.transform.position.x, Camera.main.ViewportToWorldPoint(new Vector3(0f, 1.1f, 0f)).y, 0f);
        float shootTheta = 60f;
        float shootTime = 0f;

        int shootNum = 0;

        float direction = 1f;
        
        if (go.transform.localScale.x < 0)
        {
            direction = -1;
            shootTheta = 120f;
        }

        while (shootNum < 12)
        {
            // Rotation is about this manager's forward axis, not the companion's. Facing left, the
            // angles run 60, 58, ... 38; facing right they run 120, 122, ... 142, a mirror image
            // around 90.
            GameObject arrow = Instantiate(Resources.Load<GameObject>("object/eff/[Effect]SkillHana03"), shootPosition, Quaternion.AngleAxis(shootTheta, transform.forward));
            arrow.GetComponent<bulletMoving>().waitTime = shootTime;

            if (direction > 0)
            {
                shootTheta -= 2;
            }
            else
            {
                shootTheta += 2;
            }

            shootNum++;
            shootTime += 0.1f;
        }
    }

    private void angelSmile(GameObject go)
    {
        Instantiate(Resources.Load<GameObject>("object/eff/[Effect]SkillHana04"), go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
    }

    private void HanaReport(GameObject go)
    {
        // x is just past the right edge of the view at viewport 1.1; y is a fixed world height.
        Vector3 spawnPos = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(1.1f, 0f, 0f)).x, -4.92f, 0f);
        Instantiate(Resources.Load<GameObject>("object/eff/CallCars"), spawnPos, new Quaternion());
    }

    private void Meromero(GameObject go)
    {
        // Same follow setup as HinataShield: followPoint is set on the prefab before it is copied.
        GameObject shieldObj = Resources.Load<GameObject>("object/eff/[Effect]AkariSkill01");
        shieldObj.GetComponent<bulletFollowScript>().followPoint = go;
        Instantiate(shieldObj, go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
    }

    private void AkariSkill02(GameObject go)
    {
        Instantiate(Resources.Load<GameObject>("object/eff/[Effect]AkariSkill02"), go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
    }

    private void AkariSkill03(GameObject go)
    {
        Instantiate(Resources.Load<GameObject>("object/eff/CircleZoomIn"), go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
        GameObject beam = Resources.Load<GameObject>("object/eff/[Effect]AkariSkill03");
        // The scale is written on the loaded prefab itself. Both branches assign it, so a flip
        // left over from an earlier cast is undone when the companion faces the other way.
        if (go.transform.localScale.x < 0)
        {
            beam.transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else
        {
            beam.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        Instantiate(beam, go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
    }

    private void AkariSkill04(GameObject go)
    {
        Instantiate(Resources.Load<GameObject>("object/eff/[Effect]AkariSkill04"), go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
    }

    private void AkariSkill05(GameObject go)
    {
        // Only the first cast while this component lives spawns the follower; later casts return
        // at once.
        if (isAkari05Open)
        {
            return;
        }
        isAkari05Open = true;
        GameObject shieldObj = Resources.Load<GameObject>("object/eff/[Effect]AkariSkill05");
        shieldObj.GetComponent<bulletFollowScript>().followPoint = go;
        Instantiate(shieldObj, go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
    }

    private void KoyoriSkill01(GameObject go)
    {
        // Swaps the x and y of the companion and miyako while each keeps its own z. A zoom-in
        // effect then appears at both new spots.
        Vector3 tempPosition = go.transform.position;
        Vector3 tempPosition2 = miyako.transform.position;
        tempPosition.z = miyako.transform.position.z;
        tempPosition2.z = go.transform.position.z;

        miyako.transform.position = tempPosition;
        go.transform.position = tempPosition2;

        Instantiate(Resources.Load<GameObject>("object/eff/CircleZoomIn"), tempPosition + new Vector3(0f, 7f, 0f), new Quaternion());
        Instantiate(Resources.Load<GameObject>("object/eff/CircleZoomIn"), tempPosition2 + new Vector3(0f, 7f, 0f), new Quaternion());
    }

    private void KoyoriSkill02(GameObject go)
    {
        // Reuses the effect prefab of angelSmile.
        Instantiate(Resources.Load<GameObject>("object/eff/[Effect]SkillHana04"), go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
    }

    private void Hide(GameObject go)
    {
        // The int overload of Random.Range excludes its maximum, so the roll is 1 to 7. miyako
        // receives the roll, and casting stays locked 2 s longer: a roll of 4 locks both slots for
        // 6 s.
        hideTime = UnityEngine.Random.Range(1, 8);
        miyako.GetComponent<miyakoCtrl>().KoyoriOpen(hideTime);
        hideTime += 2f;
    }

    private void KoyoriTurnAround(GameObject go)
    {
        Instantiate(Resources.Load<GameObject>("object/eff/[Effect]KoyoriSkill04"), go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
    }

    private void KoyoriFinalSkill(GameObject go)
    {
        // The next cast by either slot in Update consumes this flag and deactivates the effect.
        koyoriFinal = true;
        if (koyoriFinalEffect != null)
        {
            koyoriFinalEffect.SetActive(true);
        }
        else
        {
            GameObject shieldObj = Resources.Load<GameObject>("object/eff/[Effect]KoyoriSkill05");
            shieldObj.GetComponent<bulletFollowScript>().followPoint = go;
            koyoriFinalEffect = Instantiate(shieldObj, go.transform.position + new Vector3(0f, 7f, 0f), new Quaternion());
        }
    }

    private void KanonSupport(GameObject go)
    {
        // Refills the selected skill of each slot, B first, skipping ID 20 (this skill) and -1. A
        // count of 0 jumps to 2, a count from 1 to 8 gains 1, and 9 or more is unchanged: 0
        // becomes 2, 5 becomes 6, 9 stays 9. If both slots hold the same ID, it is raised twice.
        Instantiate(Resources.Load<GameObject>("object/eff/[Effect]KanonSkill01"), go.transform.position + new Vector3(0f, 11f, 0f), new Quaternion());
        if (staticScript.SkillSelectedB != 20 && staticScript.SkillSelectedB != -1)
        {
            if (staticScript.skillDbs[staticScript.SkillSelectedB].number == 0)
            {
                staticScript.skillDbs[staticScript.SkillSelectedB].number += 2;
            }
            else if (staticScript.skillDbs[staticScript.SkillSelectedB].number < 9)
            {
                staticScript.skillDbs[staticScript.SkillSelectedB].number += 1;
            }
        }
        if (staticScript.SkillSelectedA != 20 && staticScript.SkillSelectedA != -1)
        {
            if (staticScript.skillDbs[staticScript.SkillSelectedA].number == 0)
            {
                staticScript.skillDbs[staticScript.SkillSelectedA].number += 2;
            }
            else if (staticScript.skillDbs[staticScript.SkillSelectedA].number < 9)
            {
                staticScript.skillDbs[staticScript.SkillSelectedA].number += 1;
            }
        }
    }

    private void KanonSkil02(GameObject go)
    {
        // Spawns at miyako's own position with no offset.
        Instantiate(Resources.Load<GameObject>("object/eff/[Effect]KanonSkill02"), miyako.transform.position, new Quaternion());
    }

    private void KanonBack(GameObject go)
    {
        // Records the current scene name and miyako's x for KanonWarp to read back, then requests
        // FrontHome at position 0 through LoadingScene.
        staticScript.KanonSceneRecode = SceneManager.GetActiveScene().name;
        staticScript.KanonPositionRecode = miyako.transform.position.x;

        staticScript.isFaceLeft = true;
        staticScript.loadSceneName = "FrontHome";
        staticScript.ScenePosition = 0;
        SceneManager.LoadScene("LoadingScene");
    }

    private void KanonWarp(GameObject go)
    {
        // Loads whatever KanonBack last recorded, so it depends on KanonBack having run earlier.
        staticScript.isFaceLeft = true;
        staticScript.loadSceneName = staticScript.KanonSceneRecode;
        staticScript.ScenePosition = staticScript.KanonPositionRecode;
        SceneManager.LoadScene("LoadingScene");
    }

    private void KanonSkil05(GameObject go)
    {
        Instantiate(Resources.Load<GameObject>("object/eff/[Effect]KanonSkill01"), go.transform.position + new Vector3(0f, 11f, 0f), new Quaternion());

        // Adds 50 and caps the total at 999: 980 becomes 1030, then 999.
        staticScript.communicatePower += 50;

        if(staticScript.communicatePower > 999)
        {
            staticScript.communicatePower = 999;
        }
    }
}
