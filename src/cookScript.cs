/*
 * Runs the cooking screen: the player cycles a main sweet, a sub sweet and a guest with three
 * buttons, confirms with btOk, and Update then plays the visit as a numbered state machine kept in
 * mission. Even mission values each do one step of work, then set mission to an odd value and arm
 * delayR; when that timer runs out Update moves to the next even value and runs it in the same
 * frame. The visit reads and changes the shared arrays in staticScript for stock, favorability,
 * levels, favorite sweet, visit count and reputation history. At step 15 it waits for the player,
 * and the public methods hanasi000, hanasi300 and hanasi900 jump to step 50 while cookEnd jumps to
 * step 99. Step 103 restores the menu and deactivates the screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class cookScript : MonoBehaviour
{
    /// <summary>
    /// Sprite names under image/ui for the five sweets. An index into this array (pos1, pos2 or a
    /// favorRecode entry) is also the index into staticScript.itemsBelongings.
    /// </summary>
    string[] imgSprite = new string[] { "sweets02_01", "sweets08_04", "sweets09_02", "sweets11_01", "sweets07_01" };
    /// <summary>
    /// Portrait sprite names for the five guests, indexed by pos3. The numbered portraits that
    /// Update loads with pos3 + 1 follow the same order, and number 06 is used for the other
    /// speaker's lines.
    /// </summary>
    string[] angelSprite = new string[] { "わたてんたちえ01", "わたてんたちえ02", "わたてんたちえ03", "わたてんたちえ04", "わたてんたちえ05" };
    /// <summary>
    /// Help text for the sub sweet, indexed by pos2. The effects it describes are carried out in
    /// step 12 of Update.
    /// </summary>
    string[] subExplanation = new string[] { "天使たちの好みに当たった時、好感度は二倍になる", "好みに、天使たちは自分の好みを素直に教えるようになる", "もっと50の好感度をもらえる", "残ったメイン素材をすべて消費して、招待されていない天使たちの好感度が上げる、上昇の量は消費した素材つず5です", "必ず天使たちの好みを当たる" };
    /// <summary>
    /// Display names for the five guests, indexed by pos3. staticScript.levels, favorability,
    /// changeTime and favorRecode use the same order.
    /// </summary>
    string[] angelNames = new string[] { "ひなた", "はな", "あかり", "こより", "かのん" };


    public Button bt1;
    public Button bt2;
    public Button bt3;
    public Button btOk;
    public Button btC;
    public Text tty1;
    public Text tty2;
    public Text tty3;
    public Image img1;
    public Image img2;
    public Image img3;

    public megScript mgs;
    public GameObject mask;
    public GameObject fukidasi;
    public GameObject D2plane;
    public GameObject fabLevelUpPanel;
    GameObject CookPositions;

    /// <summary>
    /// Current choices, each 0–4: pos1 is the main sweet, pos2 the sub sweet and pos3 the guest.
    /// They are kept between openings of the screen, so OnEnable redraws from them.
    /// </summary>
    int pos1;
    int pos2;
    int pos3;
    /// <summary>
    /// Step of the visit sequence. 0 means the menu takes input; Update handles every other value.
    /// </summary>
    int mission;
    /// <summary>
    /// Repeat throttle, in seconds, for held left/right input on the menu.
    /// </summary>
    float delayTime;
    /// <summary>
    /// Countdown in seconds; when it crosses zero, Update advances mission by one.
    /// </summary>
    float delayR;

    /// <summary>
    /// Talk tier chosen on the level-up panel: 0 is free, 1 costs 300 and 2 costs 900
    /// communicatePower. It picks the lines in steps 50 and 52 and is stored in the guest's
    /// reputation history.
    /// </summary>
    int hanasiLevel;

    public Button Addbtn1;
    public Button Addbtn2;
    public Button Addbtn3;
    public Button Addbtn4;
    public Button Addbtn5;
    public Button Addbtn6;

    /// <summary>
    /// Guest prefab instance spawned in step 4 and destroyed in step 103.
    /// </summary>
    GameObject tennsi;

    /// <summary>
    /// Menu highlight for keyboard and pad: -1 none, 0 bt1, 1 bt2, 2 btOk, 3 bt3; note that 2 is
    /// the confirm button and 3 is the guest button.
    /// </summary>
    int selectedPos = -1;

    void Start()
    {
        bt1.onClick.AddListener(() =>
        {
            // Each press steps pos1 through 0–4 and wraps (4 becomes 0), then redraws the image
            // and the remaining stock of that sweet.
            pos1++;
            if (pos1 >= 5)
            {
                pos1 = 0;
            }
            img1.sprite = Resources.Load<Sprite>("image/ui/" + imgSprite[pos1]);
            tty1.text = "メイン素材\n天使たちのお気に入りにヒットするの判定基準です" + "\n\n残り：" + staticScript.itemsBelongings[pos1];
        });

        bt2.onClick.AddListener(() =>
        {
            pos2++;
            if (pos2 >= 5)
            {
                pos2 = 0;
            }
            img2.sprite = Resources.Load<Sprite>("image/ui/" + imgSprite[pos2]);
            tty2.text = "サブ素材\n" + subExplanation[pos2] + "\n\n残り：" + staticScript.itemsBelongings[pos2];
        });

        bt3.onClick.AddListener(() =>
        {
            pos3++;
            if (pos3 >= 5)
            {
                pos3 = 0;
            }
            // While staticScript.missionlevel is below 5 the guest stays at index 0 whatever the
            // press; from 5 on it cycles 0–4 like the sweets.
            if (staticScript.missionlevel < 5)
            {
                pos3 = 0;
            }


            img3.sprite = Resources.Load<Sprite>("image/tachie/" + angelSprite[pos3]);
            // Shows the level, favorability against the threshold getFavorabilityLevelUp gives for
            // that level, and changeTime out of 5, the visit count after which step 12 rerolls the
            // favorite.
            tty3.text = angelNames[pos3] + "\n\nLv." + staticScript.levels[pos3] + "\n(" + staticScript.favorability[pos3] + "/" + staticScript.getFavorabilityLevelUp(staticScript.levels[pos3]) + ")" + "\n\n残り：" + staticScript.changeTime[pos3] + "/5";
        });

        btOk.onClick.AddListener(() =>
        {
            // Ignored while a visit is running, so a confirm press cannot restart the sequence.
            if (mission != 0)
            {
                return;
            }

            mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ06"));
            // Both chosen sweets must have stock left.
            if (staticScript.itemsBelongings[pos1] <= 0 || staticScript.itemsBelongings[pos2] <= 0)
            {
                mgs.setText("素材が足りないな");
                return;
            }
            // Using the same sweet as both main and sub ingredient spends two, so one is rejected.
            if (staticScript.itemsBelongings[pos1] < 2 && pos1 == pos2 )
            {
                mgs.setText("素材が足りないな");
                return;
            }
            mgs.setText("じゃ、" + angelNames[pos3] + "ちゃんを誘おう");
            // mission becomes 1 with delayR at one second, so Update reaches step 2 after one
            // second.
            mission++;
            delayR = 1f;
        });

        CookPositions = GameObject.Find("CookPositions");
    }
    /// <summary>
    /// Redraws all three choice panels from the current positions and shared stock each time the
    /// screen is shown, because counts can change while it is hidden.
    /// </summary>
    void OnEnable()
    {
        img1.sprite = Resources.Load<Sprite>("image/ui/" + imgSprite[pos1]);
        tty1.text = "メイン素材\n天使たちのお気に入りにヒットするの判定基準です" + "\n\n残り：" + staticScript.itemsBelongings[pos1];
        img2.sprite = Resources.Load<Sprite>("image/ui/" + imgSprite[pos2]);
        tty2.text = "サブ素材\n" + subExplanation[pos2] + "\n\n残り：" + staticScript.itemsBelongings[pos2];
        img3.sprite = Resources.Load<Sprite>("image/tachie/" + angelSprite[pos3]);
        tty3.text = angelNames[pos3] + "\n\nLv." + staticScript.levels[pos3] + "\n(" + staticScript.favorability[pos3] + "/" + staticScript.getFavorabilityLevelUp(staticScript.levels[pos3]) + ")" + "\n\n残り：" + staticScript.changeTime[pos3] + "/5";
    }

    void Update()
    {
        // The timer runs first: when delayR crosses zero, mission moves from odd to the next even
        // value, and the chain below runs that step in the same frame.
        if (delayR > 0f)
        {
            delayR -= Time.deltaTime;
            if (delayR <= 0f)
            {
                mission++;
            }
        }

        if (mission == 0)
        {
            // The cancel key (keySetting[6]) closes the screen and is checked before the throttle,
            // so the throttle does not delay it. Key names are parsed into KeyCode every frame,
            // and Enum.Parse throws on an entry that is not a KeyCode name.
            if (Input.GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), staticScript.keySetting[6])))
            {
                gameObject.SetActive(false);
            }
            else if (delayTime > 0f)
            {
                delayTime -= Time.deltaTime;
            }
            else if (Input.GetAxis("X axis") > 0.5f || Input.GetAxis("6th axis") > 0.5f || Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), staticScript.keySetting[1])))
            {
                // The first move only highlights button 0. Later moves step through 0–3 and wrap,
                // e.g. 3 becomes 4, which becomes 0.
                if (selectedPos == -1)
                {
                    selectedPos = 0;
                }
                else
                {
                    selectedPos++;
                }

                if (selectedPos >= 4)
                {
                    selectedPos = 0;
                }
                else if (selectedPos < 0)
                {
                    selectedPos = 3;
                }

                switchSelectButton();
                // Held input repeats every 0.1 seconds, because GetKey and the axes stay true
                // while held.
                delayTime = 0.1f;
            }
            else if (Input.GetAxis("X axis") < -0.5f || Input.GetAxis("6th axis") < -0.5f || Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), staticScript.keySetting[0])))
            {
                if (selectedPos == -1)
                {
                    selectedPos = 0;
                }
                else
                {
                    // Moving left from 0 gives -1, which wraps to 3 below.
                    selectedPos--;
                }

                if (selectedPos >= 4)
                {
                    selectedPos = 0;
                }
                else if (selectedPos < 0)
                {
                    selectedPos = 3;
                }

                switchSelectButton();
                delayTime = 0.1f;
            }
            else if (Input.GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), staticScript.keySetting[7])))
            {
                // Confirm (keySetting[7]) clicks the highlighted button; with no highlight it does
                // nothing.
                if (selectedPos == 0)
                {
                    bt1.onClick.Invoke();
                }
                else if (selectedPos == 1)
                {
                    bt2.onClick.Invoke();
                }
                else if (selectedPos == 2)
                {
                    btOk.onClick.Invoke();
                }
                else if (selectedPos == 3)
                {
                    bt3.onClick.Invoke();
                }
            }
        }
        else if (mission == 2)
        {
            // Step 2 hides the menu by making this panel's Image fully transparent and
            // deactivating its controls; step 103 undoes each of these.
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
            bt1.gameObject.SetActive(false);
            bt2.gameObject.SetActive(false);
            bt3.gameObject.SetActive(false);
            btC.gameObject.SetActive(false);
            btOk.gameObject.SetActive(false);
            tty1.gameObject.SetActive(false);
            tty2.gameObject.SetActive(false);
            tty3.gameObject.SetActive(false);

            try
            {
                // Flips the found object to a negative x scale only if it is positive, so repeated
                // visits keep it flipped instead of toggling it. If the object is absent, the
                // exception from the null result is swallowed.
                Vector3 scale = GameObject.Find("DollMiyako").transform.localScale;
                if (scale.x > 0f)
                {
                    scale.x *= -1f;
                    GameObject.Find("DollMiyako").transform.localScale = scale;
                }
            }
            catch { }

            mission++;
            delayR = 1f;
        }
        else if (mission == 4)
        {
            // Step 4 moves CookPositions just past the right edge of the main camera's view
            // (viewport x 1.1) before spawning the guest.
            CookPositions.transform.position = new Vector3(
                    Camera.main.ViewportToWorldPoint(new Vector3(1.1f, 0, 0)).x,
                    0f,
                    0f
                    );

            string[] memberNames = new string[] { "Hinata", "Hana", "Akari", "Koyori", "Kanon" };
            tennsi = Resources.Load<GameObject>("object/tensi/Doll" + memberNames[pos3]);
            // partyPosition is set on the loaded prefab before Instantiate, so the clone carries
            // the value; the clone appears at z 200.
            tennsi.GetComponent<partyCtrl>().partyPosition = "CookPositions";

            tennsi = Instantiate(tennsi, new Vector3(0f, 0f, 200f), new Quaternion());
            mission++;
            delayR = 1f;
        }
        else if (mission == 6)
        {
            // Step 6 moves CookPositions to x -31 and shows the guest's greeting, with a separate
            // line for guest 0, then waits five seconds.
            CookPositions.transform.position = new Vector3(-31f, 0f, 0f);
            mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ0" + (pos3 + 1).ToString()));
            if (pos3 == 0)
            {
                mgs.setText("みやーねのお菓子だ！");
            }
            else
            {
                mgs.setText("おじゃまします");
            }
            mission++;
            delayR = 5f;
        }
        else if (mission == 8)
        {
            // Steps 8 and 54 play the mask1s clip from its start on layer 0; steps 10 and 99 hide
            // the mask again.
            mask.SetActive(true);
            mask.GetComponent<Animator>().Play("mask1s", 0, 0f);
            mission++;
            delayR = 3f;
        }
        else if (mission == 10)
        {
            mask.SetActive(false);
            mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ06"));
            mgs.setText("今日のお菓子、\nどうですか？");
            mission++;
            delayR = 2f;
        }
        else if (mission == 12)
        {
            mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ0" + (pos3 + 1).ToString()));
            // Step 12 counts a hit when the main sweet matches the guest's favorRecode or the sub
            // sweet is index 4. A hit gives +100, plus 100 more with sub 0 (200) or 50 more with
            // sub 2 (150). A miss gives +30, or 80 with sub 2, and sub 1 shows the favorite
            // sweet's sprite in fukidasi.
            if (pos1 == staticScript.favorRecode[pos3] || pos2 == 4)
            {
                mgs.setText("大好きです、" + (new string[] { "みゃーね", "みやこさん", "みゃーさん", "おねえさん", "みやこさん" })[pos3] + "ありがとうございました(高評価)");
                if (pos2 == 0)
                {
                    staticScript.favorability[pos3] += 100;
                }
                if (pos2 == 2)
                {
                    staticScript.favorability[pos3] += 50;
                }
                staticScript.favorability[pos3] += 100;
            }
            else
            {
                if (pos2 == 1)
                {
                    mgs.setText("実は、最近これに目がない");
                    fukidasi.SetActive(true);
                    fukidasi.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/ui/" + imgSprite[staticScript.favorRecode[pos3]]);
                }
                else
                {
                    mgs.setText("いつもどおりのすばらしいです(普段の評価)");
                }
                if (pos2 == 2)
                {
                    staticScript.favorability[pos3] += 50;
                }
                staticScript.favorability[pos3] += 30;
            }

            // One of each chosen sweet is spent. If pos1 equals pos2, that index loses two, which
            // the check in btOk allows for.
            staticScript.itemsBelongings[pos1]--;
            staticScript.itemsBelongings[pos2]--;
            // Sub sweet 3 spreads the remaining main stock: every other guest gains 5 per unit
            // left after the spend above, and then that stock is set to zero. Example: 4 left
            // gives each of the other four guests +20 and leaves 0.
            if (pos2 == 3)
            {
                for(int i=0; i<5; i++)
                {
                    if (i == pos3)
                    {
                        continue;
                    }

                    if (staticScript.itemsBelongings[pos1] > 0)
                    {
                        staticScript.favorability[i] += (5 * staticScript.itemsBelongings[pos1]);
                    }
                }

                staticScript.itemsBelongings[pos1] = 0;
            }

            // Counts visits per guest. On the fifth, the counter resets and favorRecode is
            // rerolled with the integer Random.Range, which gives 0–4.
            staticScript.changeTime[pos3]++;
            if (staticScript.changeTime[pos3] >= 5)
            {
                staticScript.changeTime[pos3] = 0;
                staticScript.favorRecode[pos3] = UnityEngine.Random.Range(0, 5);
            }

            mission++;
            delayR = 3f;
        }
        else if (mission == 14)
        {
            // Step 14 shows D2plane and parks at 15 without arming delayR, so the sequence waits
            // for the player.
            mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ06"));
            mgs.setText("そうか");
            D2plane.SetActive(true);
            mission++;
        }
        else if (mission == 15)
        {
            // Step 15 routes keys to the buttons of whichever panel is open, checking D2plane
            // first: keys 6 and 7 there, keys 4–7 on the level-up panel. mission changes only when
            // hanasi000, hanasi300, hanasi900 or cookEnd is called.
            if (D2plane.activeSelf)
            {
                if (Input.GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), staticScript.keySetting[6])))
                {
                    Addbtn1.onClick.Invoke();
                }
                else if (Input.GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), staticScript.keySetting[7])))
                {
                    Addbtn2.onClick.Invoke();
                }
            }
            else if (fabLevelUpPanel.activeSelf)
            {
                if (Input.GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), staticScript.keySetting[4])))
                {
                    Addbtn3.onClick.Invoke();
                }
                else if (Input.GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), staticScript.keySetting[5])))
                {
                    Addbtn4.onClick.Invoke();
                }
                else if (Input.GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), staticScript.keySetting[6])))
                {
                    Addbtn5.onClick.Invoke();
                }
                else if (Input.GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), staticScript.keySetting[7])))
                {
                    Addbtn6.onClick.Invoke();
                }
            }
        }
        else if (mission == 50)
        {
            // Step 50 ends the visit through cookEnd if favorability is short. Otherwise the
            // threshold is paid out of favorability and the level rises by one; e.g. 130 against a
            // threshold of 100 leaves 30. At most one level is gained per visit.
            if (staticScript.favorability[pos3] < staticScript.getFavorabilityLevelUp(staticScript.levels[pos3]))
            {
                cookEnd();
                return;
            }
            staticScript.favorability[pos3] -= staticScript.getFavorabilityLevelUp(staticScript.levels[pos3]);
            staticScript.levels[pos3]++;

            if (hanasiLevel == 0)
            {
                mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ06"));
                mgs.setText(angelNames[pos3] + "ちゃん、ふへっ...ふひひ...");
            }
            else if(hanasiLevel == 1 || hanasiLevel == 2)
            {
                mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ06"));
                mgs.setText((new string[] { "今日の天気はいいね", "週末どこに遊ぶの", "今日の服がかわいいね", "中学生になったら、どのような部活がほしいの"})[UnityEngine.Random.Range(0, 4)]);
            }




            mission++;
            delayR = 3f;
        }
        else if (mission == 52)
        {
            // Step 52 pushes hanasiLevel onto the guest's three-entry reputation history and drops
            // the oldest entry: [a, b, c] becomes [b, c, hanasiLevel]. Any pos3 other than 0–3
            // uses the last array.
            if (pos3 == 0)
            {
                staticScript.ReputtationHinata[0] = staticScript.ReputtationHinata[1];
                staticScript.ReputtationHinata[1] = staticScript.ReputtationHinata[2];
                staticScript.ReputtationHinata[2] = hanasiLevel;
            }
            else if (pos3 == 1)
            {
                staticScript.ReputtationHana[0] = staticScript.ReputtationHana[1];
                staticScript.ReputtationHana[1] = staticScript.ReputtationHana[2];
                staticScript.ReputtationHana[2] = hanasiLevel;
            }
            else if (pos3 == 2)
            {
                staticScript.ReputtationAkari[0] = staticScript.ReputtationAkari[1];
                staticScript.ReputtationAkari[1] = staticScript.ReputtationAkari[2];
                staticScript.ReputtationAkari[2] = hanasiLevel;
            }
            else if (pos3 == 3)
            {
                staticScript.ReputtationKoyori[0] = staticScript.ReputtationKoyori[1];
                staticScript.ReputtationKoyori[1] = staticScript.ReputtationKoyori[2];
                staticScript.ReputtationKoyori[2] = hanasiLevel;
            }
            else
            {
                staticScript.ReputtationKanon[0] = staticScript.ReputtationKanon[1];
                staticScript.ReputtationKanon[1] = staticScript.ReputtationKanon[2];
                staticScript.ReputtationKanon[2] = hanasiLevel;
            }

            // The guest's reply depends only on hanasiLevel and pos3; tiers 1 and 2 get the same
            // line.
            if (hanasiLevel == 0)
            {
                mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ0" + (pos3 + 1).ToString()));
                if (pos3 == 0)
                {
                    mgs.setText("これはみゃーねじゃない！");
                }
                else if (pos3 == 1)
                {
                    mgs.setText("きもちわるい");
                }
                else if (pos3 == 2)
                {
                    mgs.setText("ち...ちょっとまって、みゃーさん");
                }
                else if (pos3 == 3)
                {
                    mgs.setText("ななな...なにをする");
                }
                else
                {
                    mgs.setText("み...みやこさん、それはちょっと...");
                }
            }
            else if (hanasiLevel == 1 || hanasiLevel == 2)
            {
                mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ0" + (pos3 + 1).ToString()));
                mgs.setText("" + (new string[] { "さすがみゃーね", "みやこさん", "さすがみゃーさん", "さすがおねえさん", "さすがみやこさん" })[pos3] + "、この話題は..");
            }

            mission++;
            delayR = 2f;
        }
            else if (mission == 54)
        {
            mask.SetActive(true);
            mask.GetComponent<Animator>().Play("mask1s", 0, 0f);
            // Jumps to 98 so the three-second timer lands on 99, the step cookEnd sets directly.
            mission = 98;
            delayR = 3f;
        }
        else if (mission == 99)
        {
            // Step 99 is the farewell, reached either from 54 after the mask or straight from
            // cookEnd with no delay.
            mask.SetActive(false);
            mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ0" + (pos3 + 1).ToString()));
            if (pos3 == 0)
            {
                mgs.setText("みやーねありがとう！");
            }
            else
            {
                mgs.setText("では、おじゃましました");
            }
            mission++;
            delayR = 3f;
        }
        else if (mission == 101)
        {
            // Step 101 moves CookPositions off screen to the right again, then waits six seconds
            // before step 103.
            CookPositions.transform.position = new Vector3(
                Camera.main.ViewportToWorldPoint(new Vector3(1.1f, 0, 0)).x,
                0f,
                0f
                );
            mission++;
            delayR = 6f;
        }
        else if (mission == 103)
        {
            // Step 103 destroys the guest, returns to the menu state with no highlight, restores
            // the panel and controls hidden in step 2, and closes the screen; pos1–pos3 are kept
            // for the next opening.
            Destroy(tennsi);
            tennsi = null;
            mission = 0;
            selectedPos = -1;
            switchSelectButton();


            GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            bt1.gameObject.SetActive(true);
            bt2.gameObject.SetActive(true);
            bt3.gameObject.SetActive(true);
            btC.gameObject.SetActive(true);
            btOk.gameObject.SetActive(true);
            tty1.gameObject.SetActive(true);
            tty2.gameObject.SetActive(true);
            tty3.gameObject.SetActive(true);

            gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Free talk tier: sets tier 0, jumps to step 50 and closes the level-up panel.
    /// </summary>
    public void hanasi000()
    {
        hanasiLevel = 0;
        mission = 50;
        fabLevelUpPanel.SetActive(false);
    }
    public void hanasi300()
    {
        // If communicatePower is short, nothing changes and the panel stays open; otherwise the
        // cost is deducted before step 50 runs.
        if(staticScript.communicatePower< 300)
        {
            return;
        }
        staticScript.communicatePower -= 300;
        hanasiLevel = 1;
        mission = 50;
        fabLevelUpPanel.SetActive(false);
    }
    public void hanasi900()
    {
        // Same as hanasi300, but it costs 900 and sets tier 2.
        if (staticScript.communicatePower < 900)
        {
            return;
        }
        staticScript.communicatePower -= 900;
        hanasiLevel = 2;
        mission = 50;
        fabLevelUpPanel.SetActive(false);
    }

    public void levelChk()
    {
        // Replaces D2plane with the level-up panel only once favorability reaches the current
        // threshold, which step 50 checks again. Otherwise the speaker reports it and D2plane
        // stays open.
        if(staticScript.favorability[pos3] >= staticScript.getFavorabilityLevelUp(staticScript.levels[pos3]))
        {
            D2plane.SetActive(false);
            fabLevelUpPanel.SetActive(true);
            fukidasi.SetActive(false);
            return;
        }
        mgs.setImage(Resources.Load<Sprite>("image/tachie/わたてんたちえ06"));
        mgs.setText("好感度が足りないらしい");
    }

    public void cookEnd()
    {
        // Ends the visit from any panel: mission 99 starts the farewell on the next Update, and
        // all three pop-ups are hidden.
        mission = 99;
        D2plane.SetActive(false);
        fabLevelUpPanel.SetActive(false);
        fukidasi.SetActive(false);
    }

    void switchSelectButton()
    {
        // Resets all four buttons to the blue sprite, then gives the highlighted one the pink
        // sprite; with selectedPos at -1, none is pink.
        bt1.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/pastel_buttonA_blue");
        bt2.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/pastel_buttonA_blue");
        btOk.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/pastel_buttonA_blue");
        bt3.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/pastel_buttonA_blue");

        if (selectedPos == 0)
        {
            bt1.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/pastel_buttonA_pink");
        }
        else if (selectedPos == 1)
        {
            bt2.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/pastel_buttonA_pink");
        }
        else if (selectedPos == 2)
        {
            btOk.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/pastel_buttonA_pink");
        }
        else if (selectedPos == 3)
        {
            bt3.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/ui/pastel_buttonA_pink");
        }
    }
}
