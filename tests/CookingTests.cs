/*
 * Builds the cooking scene by hand and drives cookScript through its buttons. Each test reads the
 * shared staticScript arrays and the message box text to check what cooking with main or sub
 * ingredients does to favorability, items, levels and reputation, and how the talk choices that
 * follow behave. The last test runs vacScript's opinion talk with one party companion and expects
 * no talk with two.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Cooking, and the opinion talk.
public class CookingTests : GameTest
{
    cookScript cook;
    megScript box;

    /// <summary>
    /// Makes one object that holds all the given component types, places it at the origin under
    /// parent, and returns its T.
    /// </summary>
    T Part<T>(string name, Transform parent, params System.Type[] types)
    {
        GameObject g = Stage.Make(name, parent, Vector3.zero, types);
        return g.GetComponent<T>();
    }

    void MessageBox()
    {
        // The face Image and the line Text sit on child objects; the tests read what the game
        // writes into them.
        box = Part<megScript>("MessageBoxHEG", null, typeof(megScript));
        box.img = Part<Image>("Face", box.transform, typeof(Image));
        box.tty = Part<Text>("Line", box.transform, typeof(Text));
        // A Canvas object is made beside the box, because panels the game adds are expected under
        // it, as checked for the tutorial panel.
        Stage.Make("Canvas", null, Vector3.zero, typeof(RectTransform));
    }

    /// <summary>The cooking scene: camera, floor, the guests' point, the message box and the cooking panel wired as the scene wires it.</summary>
    void Kitchen()
    {
        GameObject cam = Stage.Make("Main Camera", null, new Vector3(0f, 8f, -10f), typeof(Camera));
        cam.tag = "MainCamera";
        cam.GetComponent<Camera>().orthographicSize = 10f;
        Stage.Box(Stage.Make("Floor", null, new Vector3(0f, -1f, 0f)), new Vector2(300f, 2f), Vector2.zero, false);
        // Guests are expected to gather at this point: the spawned doll's x is checked against
        // -31.
        Stage.Make("CookPositions", null, new Vector3(-31f, 0f, 0f));
        MessageBox();
        Transform panel = Stage.Make("CookPanel", null, Vector3.zero, typeof(RectTransform), typeof(Image), typeof(cookScript)).transform;
        cook = panel.GetComponent<cookScript>();
        System.Type[] button = { typeof(RectTransform), typeof(Image), typeof(Button) };
        cook.bt1 = Part<Button>("bt1", panel, button);
        cook.bt2 = Part<Button>("bt2", panel, button);
        cook.bt3 = Part<Button>("bt3", panel, button);
        cook.btOk = Part<Button>("btOk", panel, button);
        cook.btC = Part<Button>("btC", panel, button);
        cook.tty1 = Part<Text>("tty1", panel, typeof(Text));
        cook.tty2 = Part<Text>("tty2", panel, typeof(Text));
        cook.tty3 = Part<Text>("tty3", panel, typeof(Text));
        cook.img1 = Part<Image>("img1", panel, typeof(Image));
        cook.img2 = Part<Image>("img2", panel, typeof(Image));
        cook.img3 = Part<Image>("img3", panel, typeof(Image));
        cook.mgs = box;
        cook.mask = Stage.Make("Mask", null, Vector3.zero, typeof(Animator));
        cook.fukidasi = Stage.Make("Fukidasi", null, Vector3.zero, typeof(SpriteRenderer));
        cook.D2plane = Stage.Make("D2plane", null, Vector3.zero);
        cook.fabLevelUpPanel = Stage.Make("LevelUpPanel", null, Vector3.zero);
        // All four start hidden, so the tests can watch D2plane for the talk choices, fukidasi
        // after a miss and fabLevelUpPanel after levelChk.
        foreach (GameObject g in new[] { cook.mask, cook.fukidasi, cook.D2plane, cook.fabLevelUpPanel })
        {
            g.SetActive(false);
        }
        cook.Addbtn1 = Part<Button>("Addbtn1", null, button);
        cook.Addbtn2 = Part<Button>("Addbtn2", null, button);
        cook.Addbtn3 = Part<Button>("Addbtn3", null, button);
        cook.Addbtn4 = Part<Button>("Addbtn4", null, button);
        cook.Addbtn5 = Part<Button>("Addbtn5", null, button);
        cook.Addbtn6 = Part<Button>("Addbtn6", null, button);
        // Addbtn2 and Addbtn6 both end the round through cookEnd; the others reach levelChk and
        // the three talk handlers.
        cook.Addbtn1.onClick.AddListener(cook.levelChk);
        cook.Addbtn2.onClick.AddListener(cook.cookEnd);
        cook.Addbtn3.onClick.AddListener(cook.hanasi000);
        cook.Addbtn4.onClick.AddListener(cook.hanasi300);
        cook.Addbtn5.onClick.AddListener(cook.hanasi900);
        cook.Addbtn6.onClick.AddListener(cook.cookEnd);
        Run(dt);
    }

    /// <summary>Steps the main and sub ingredient buttons on, presses OK and waits for the talk choices.</summary>
    void Cook(int mainClicks, int subClicks)
    {
        for (int i = 0; i < mainClicks; i++)
        {
            cook.bt1.onClick.Invoke();
        }
        for (int i = 0; i < subClicks; i++)
        {
            cook.bt2.onClick.Invoke();
        }
        cook.btOk.onClick.Invoke();
        Run(17f);
        Assert.True(cook.D2plane.activeSelf);
    }

    [Fact]
    public void OkIsRefusedWithoutEnoughIngredients()
    {
        Kitchen();
        staticScript.itemsBelongings[0] = 0;
        cook.btOk.onClick.Invoke();
        Assert.Equal("素材が足りないな", box.tty.text);
        // One of item 0 is refused just like none, and 3 s later no doll has come; two is
        // accepted.
        staticScript.itemsBelongings[0] = 1;
        cook.btOk.onClick.Invoke();
        Assert.Equal("素材が足りないな", box.tty.text);
        Run(3f);
        Assert.Null(Find("DollHinata(Clone)"));
        staticScript.itemsBelongings[0] = 2;
        cook.btOk.onClick.Invoke();
        Assert.Equal("じゃ、ひなたちゃんを誘おう", box.tty.text);
    }

    [Fact]
    public void AHitWithTheGuestsTalkLevelUpAndTheEnd()
    {
        staticScript.communicatePower = 300;
        Kitchen();
        Cook(4, 0);
        Assert.Equal(-31f, Find("DollHinata(Clone)").transform.position.x, 0);
        // Written as 80 + 200: the hit is expected to add 200 to a favorability of 80 and to use
        // up items 0 and 4.
        Assert.Equal(80 + 200, staticScript.favorability[0]);
        Assert.Equal(0, staticScript.itemsBelongings[4]);
        Assert.Equal(0, staticScript.itemsBelongings[0]);
        Assert.Equal(1, staticScript.changeTime[0]);

        cook.Addbtn1.onClick.Invoke();
        Assert.True(cook.fabLevelUpPanel.activeSelf);
        // hanasi900 leaves the 300 power and the open panel unchanged, while hanasi300 takes the
        // power from 300 to 0.
        cook.Addbtn5.onClick.Invoke();
        Assert.Equal(300, staticScript.communicatePower);
        Assert.True(cook.fabLevelUpPanel.activeSelf);
        cook.Addbtn4.onClick.Invoke();
        Assert.Equal(0, staticScript.communicatePower);
        Run(3.5f);
        Assert.Equal(1, staticScript.levels[0]);
        // After the talk, the level rises to 1 and favorability drops by 100, from 280 to 180.
        Assert.Equal(280 - 100, staticScript.favorability[0]);
        Assert.Equal(new[] { 0, 0, 1 }, staticScript.ReputtationHinata);
        Assert.Equal("さすがみゃーね、この話題は..", box.tty.text);
        // These two waits cover the closing line, then the panel closing, the doll going and bt1
        // being shown again.
        Run(9f);
        Assert.Equal("みやーねありがとう！", box.tty.text);
        Run(10f);
        Assert.False(cook.gameObject.activeSelf);
        Assert.Null(Find("DollHinata(Clone)"));
        Assert.True(cook.bt1.gameObject.activeSelf);
    }

    [Fact]
    public void MissesAndTheSubIngredientRules()
    {
        staticScript.favorability[0] = 0;
        Kitchen();
        // One sub click from favorability 0 is a miss: it adds 30 and shows the bubble with
        // sweets07_01.
        Cook(0, 1);
        Assert.Equal(30, staticScript.favorability[0]);
        Assert.True(cook.fukidasi.activeSelf);
        Assert.Equal("sweets07_01", cook.fukidasi.GetComponent<SpriteRenderer>().sprite.name);
        // At 30, levelChk refuses with a message and keeps the level-up panel shut.
        cook.Addbtn1.onClick.Invoke();
        Assert.Equal("好感度が足りないらしい", box.tty.text);
        Assert.False(cook.fabLevelUpPanel.activeSelf);
        cook.Addbtn2.onClick.Invoke();
        Assert.False(cook.fukidasi.activeSelf);
        Run(13f);

        staticScript.itemsBelongings[0] = 3;
        // The panel is switched back on before each further round, since the end of a round is
        // expected to switch it off.
        cook.gameObject.SetActive(true);
        Cook(0, 2);
        Assert.Equal(60, staticScript.favorability[0]);
        // Two sub clicks with three of item 0 again add 30 to favorability[0], from 30 to 60, and
        // leave item 0 and item 3 at 0.
        Assert.Equal(new[] { 60, 90, 90, 90, 90 }, staticScript.favorability);
        Assert.Equal(0, staticScript.itemsBelongings[0]);
        Assert.Equal(0, staticScript.itemsBelongings[3]);
        cook.Addbtn2.onClick.Invoke();
        Run(13f);

        staticScript.itemsBelongings[0] = 1;
        // With changeTime[0] at 4, the same one-click round adds 100, from 60 to 160, and
        // changeTime[0] goes back to 0.
        staticScript.changeTime[0] = 4;
        cook.gameObject.SetActive(true);
        Cook(0, 1);
        Assert.Equal(160, staticScript.favorability[0]);
        Assert.Equal(0, staticScript.changeTime[0]);
        cook.Addbtn1.onClick.Invoke();
        // hanasi000 is expected to clear all three reputation entries and bring up the rejecting
        // line.
        cook.Addbtn3.onClick.Invoke();
        Run(3.5f);
        Assert.Equal(new[] { 0, 0, 0 }, staticScript.ReputtationHinata);
        Assert.Equal("これはみゃーねじゃない！", box.tty.text);
    }

    [Fact]
    public void OpinionTalkWithOneCompanionAndNoneWithTwo()
    {
        Stage.Party("Hana", string.Empty);
        staticScript.ReputtationHana = new[] { 2, 1, 1 };
        MessageBox();
        Stage.Make("Talk", null, Vector3.zero, typeof(vacScript));
        Run(3.1f);
        Assert.Equal("ねぇ、はなちゃん、わたしのことどう思う？", box.tty.text);
        Assert.Equal("わたてんたちえ06", box.img.sprite.name);
        string[] lines = { "みゃさんのこと...？", "初めは素晴らしいのお姉さんと思いますが、", "でもね、やっぱりそうじゃない", "いまは普通と思っています", "そっか、よかった..." };
        // The opening question shows at 3.1 s, and each reply line follows 3 s after the one
        // before.
        foreach (string line in lines)
        {
            Run(3f);
            Assert.Equal(line, box.tty.text);
        }
        Assert.Equal("Canvas", Find("turtorialPanel14(Clone)").transform.parent.name);

        // With two companions the scene is rebuilt from nothing, and after 20 s the box is still
        // empty, so no talk took place.
        Stage.Party("Hana", "Kanon");
        EngineHost.Clear();
        Stage.RegisterPrefabs();
        MessageBox();
        Stage.Make("Talk", null, Vector3.zero, typeof(vacScript));
        Run(20f);
        Assert.Equal(string.Empty, box.tty.text);
    }
}
