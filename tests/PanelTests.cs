/*
 * Tests two UI scripts on hand-built objects. belongingScript fills ten Text fields from
 * staticScript. mapYMan cycles three panels on the Y input and stops the heroine acting while the
 * skill panel is open.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The belongings panel, and the map, skill and item panels.
public class PanelTests : GameTest
{
    [Fact]
    public void BelongingsShowCountsOnStartAndAgainWhenReopened()
    {
        GameObject panel = Stage.Make("Belongings", null, Vector3.zero, typeof(belongingScript));
        belongingScript script = panel.GetComponent<belongingScript>();
        Text[] texts = new Text[10];
        for (int i = 0; i < 10; i++)
        {
            texts[i] = Stage.Make("t" + i, panel.transform, Vector3.zero, typeof(Text)).GetComponent<Text>();
        }
        // As the asserts show, t0 to t4 show itemsBelongings[0..4] and t5 to t9 show
        // favorability[0..4].
        script.t0 = texts[0]; script.t1 = texts[1]; script.t2 = texts[2]; script.t3 = texts[3]; script.t4 = texts[4];
        script.t5 = texts[5]; script.t6 = texts[6]; script.t7 = texts[7]; script.t8 = texts[8]; script.t9 = texts[9];
        staticScript.itemsBelongings[2] = 4;
        staticScript.favorability[4] = 120;
        Run(dt);
        Assert.Equal("4", texts[2].text);
        Assert.Equal("120", texts[9].text);

        // The values change while the panel is off. The second check passes only if the texts are
        // refreshed when the panel is enabled again.
        panel.SetActive(false);
        Run(dt);
        staticScript.itemsBelongings[0] = 7;
        staticScript.favorability[0] = 95;
        panel.SetActive(true);
        Run(dt);
        Assert.Equal("7", texts[0].text);
        Assert.Equal("95", texts[5].text);
    }

    [Fact]
    public void YCyclesMapSkillItemNoneAndTheHeroineWaitsWhileSkillsAreOpen()
    {
        miyakoCtrl miyako = Stage.Street().GetComponent<miyakoCtrl>();
        mapYMan panels = Stage.Make("Panels", null, Vector3.zero, typeof(mapYMan)).GetComponent<mapYMan>();
        panels.mapOnly = false;
        panels.mapPlane = Stage.Make("Map", null, Vector3.zero);
        panels.skillPlane = Stage.Make("Skills", null, Vector3.zero);
        panels.ItemPlane = Stage.Make("Items", null, Vector3.zero);
        panels.mapPlane.SetActive(false);
        panels.skillPlane.SetActive(false);
        panels.ItemPlane.SetActive(false);
        Run(dt);

        // Each Keypad8 press moves through map, skills, items, then none. canAction is false only
        // while the skill panel is shown.
        Press(KeyCode.Keypad8);
        Assert.True(panels.mapPlane.activeSelf);
        Assert.True(miyako.canAction);
        Press(KeyCode.Keypad8);
        Assert.True(panels.skillPlane.activeSelf && !panels.mapPlane.activeSelf);
        Assert.False(miyako.canAction);
        Press(KeyCode.Keypad8);
        Assert.True(panels.ItemPlane.activeSelf && !panels.skillPlane.activeSelf);
        Assert.True(miyako.canAction);
        Press(KeyCode.Keypad8);
        Assert.False(panels.ItemPlane.activeSelf || panels.skillPlane.activeSelf || panels.mapPlane.activeSelf);
        // The on-screen Y button must act like the key.
        Find("ImageY").GetComponent<VirtualButton>().OnPointerDown(null);
        Run(dt);
        Assert.True(panels.mapPlane.activeSelf);

        // With mapOnly set, the press closes the open map and skips the skill panel.
        panels.mapOnly = true;
        Press(KeyCode.Keypad8);
        Assert.False(panels.mapPlane.activeSelf);
        Assert.False(panels.skillPlane.activeSelf);
    }
}
