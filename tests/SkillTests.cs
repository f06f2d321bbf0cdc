/*
 * Tests companion skills on a street stage. Start sets the party and both selected skills, builds
 * the street and runs one frame. E uses skill A and Keypad7 uses skill B, while Q and Keypad9
 * switch them. Card counts are read from staticScript.skillDbs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Companion skills: icons and card counts, use with cooldown, switching, and the skills whose rules are in code.
public class SkillTests : GameTest
{
    GameObject miyako;

    void Start(string memberA, string memberB, int skillA, int skillB)
    {
        Stage.Party(memberA, memberB);
        staticScript.SkillSelectedA = skillA;
        staticScript.SkillSelectedB = skillB;
        miyako = Stage.Street();
        Run(dt);
    }

    static int Cards(int skill)
    {
        return staticScript.skillDbs[skill].number;
    }

    [Fact]
    public void IconsCountsAndUseWithCooldown()
    {
        // With -1, each selection starts at its companion's first skill: 0 for Hinata and 20 for
        // Kanon. The icons and the switching test show this.
        Start("Hinata", "Kanon", -1, -1);
        Assert.Equal("わたてんアイコム01", Find("Skill1Icon").GetComponent<Image>().sprite.name);
        Assert.Equal("わたてんアイコム21", Find("Skill2Icon").GetComponent<Image>().sprite.name);
        Assert.Equal("3", Find("Skill1Icon").GetComponentInChildren<Text>().text);

        Press(KeyCode.E);
        Assert.Equal(2, Cards(0));
        Assert.NotNull(Find("[Effect]SkillHinataAttack(Clone)"));
        // A second press on the next frame falls inside the cooldown, so no card is spent. After a
        // second the skill works again.
        Press(KeyCode.E);
        Assert.Equal(2, Cards(0));
        Run(1f);
        Press(KeyCode.E);
        Assert.Equal(1, Cards(0));

        // With no cards the press spends nothing and makes no attack. That leaves two attack
        // objects and a 0 on the icon.
        staticScript.skillDbs[0].number = 0;
        Run(1f);
        Press(KeyCode.E);
        Assert.Equal(0, Cards(0));
        Assert.Equal(2, EngineHost.Objects.Count(g => g.name == "[Effect]SkillHinataAttack(Clone)"));
        Assert.Equal("0", Find("Skill1Icon").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void SwitchingWrapsWithinTheCompanionsBlock()
    {
        Start("Hinata", "Kanon", -1, -1);
        // Hinata's A block wraps 1, 2, 3, 0, and Kanon's B block wraps 21 to 24, then 20.
        foreach (int expected in new[] { 1, 2, 3, 0 })
        {
            Press(KeyCode.Q);
            Assert.Equal(expected, staticScript.SkillSelectedA);
        }
        foreach (int expected in new[] { 21, 22, 23, 24, 20 })
        {
            Press(KeyCode.Keypad9);
            Assert.Equal(expected, staticScript.SkillSelectedB);
        }
        Assert.Equal("わたてんアイコム21", Find("Skill2Icon").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void HanaTelepostStopsAtTheBorder()
    {
        Start("Hana", string.Empty, 5, -1);
        miyako.transform.position = new Vector3(-30f, 0f, 0f);
        Press(KeyCode.E);
        // The jump is 20 units: from -30 she stops at the -40 border rather than -50. Facing right
        // she stops at 120 from 110, and lands on 80 from 60.
        Assert.Equal(-40f, miyako.transform.position.x, 3);

        miyako.transform.localScale = new Vector3(-1f, 1f, 1f);
        miyako.transform.position = new Vector3(110f, 0f, 0f);
        Run(1f);
        Press(KeyCode.E);
        Assert.Equal(120f, miyako.transform.position.x, 3);

        miyako.transform.position = new Vector3(60f, 0f, 0f);
        Run(1f);
        Press(KeyCode.E);
        Assert.Equal(80f, miyako.transform.position.x, 3);
    }

    [Fact]
    public void KoyoriSwapsPlacesHidesAndMakesTheNextUseFree()
    {
        Start("Koyori", "Hinata", 15, 0);
        Run(3f);
        GameObject koyori = Find("DollKoyori(Clone)");
        Press(KeyCode.E);
        // Skill 15 swaps places: she moves to Koyori's spot at 4, and Koyori goes to 0, pushed
        // back to z 200.
        Assert.Equal(4f, miyako.transform.position.x, 1);
        Assert.Equal(0f, miyako.transform.position.z);
        Assert.Equal(0f, koyori.transform.position.x, 1);
        Assert.Equal(200f, koyori.transform.position.z);

        staticScript.SkillSelectedA = 17;
        Run(1f);
        Press(KeyCode.E);
        GameObject shield = miyako.GetComponent<miyakoCtrl>().koyoriShiled;
        Assert.True(shield.activeSelf);
        float hidden = 0f;
        for (; shield.activeSelf && hidden < 8f; hidden += dt)
        {
            Run(dt);
        }
        Assert.InRange(hidden, 1f, 7.1f);
        Run(1.8f);
        Press(KeyCode.Keypad7);
        // After the shield, the next B use costs no card of skill 0. The use 0.3 s later costs
        // one.
        Assert.Equal(3, Cards(0));
        Run(0.3f);
        Press(KeyCode.Keypad7);
        Assert.Equal(2, Cards(0));

        staticScript.SkillSelectedA = 19;
        Run(1f);
        Press(KeyCode.E);
        // Skill 19 spends its own card and leaves its effect. The next B use removes the effect
        // and again costs nothing.
        Assert.Equal(2, Cards(19));
        Assert.NotNull(Find("[Effect]KoyoriSkill05(Clone)"));
        Press(KeyCode.Keypad7);
        Assert.Equal(2, Cards(0));
        Assert.Null(Find("[Effect]KoyoriSkill05(Clone)"));
        Run(1f);
        Press(KeyCode.Keypad7);
        Assert.Equal(1, Cards(0));
    }

    [Fact]
    public void KanonSupportAddsCardsAndHerBlessingAddsPowerUpTo999()
    {
        Start("Kanon", "Hinata", 20, 0);
        staticScript.skillDbs[0].number = 0;
        Press(KeyCode.E);
        // Skill 20 gives 2 cards of skill 0 from 0, but from 8 reaches only 9. Three uses leave
        // skill 20 with no cards.
        Assert.Equal(2, Cards(0));
        staticScript.skillDbs[0].number = 8;
        Run(1f);
        Press(KeyCode.E);
        Assert.Equal(9, Cards(0));
        Run(1f);
        Press(KeyCode.E);
        Assert.Equal(9, Cards(0));
        Assert.Equal(0, Cards(20));

        staticScript.SkillSelectedA = 24;
        Run(1f);
        Press(KeyCode.E);
        // Skill 24 raises the power to 350 here, and from 980 only to 999.
        Assert.Equal(350, staticScript.communicatePower);
        staticScript.communicatePower = 980;
        Run(1f);
        Press(KeyCode.E);
        Assert.Equal(999, staticScript.communicatePower);

        // The engine is cleared so a second party, Kanon alone, can start in the same test. Her
        // skill 20 must still spend a card without a second member, and log no errors.
        EngineHost.Clear();
        Stage.RegisterPrefabs();
        staticScript.skillDbs[20].number = 3;
        Start("Kanon", string.Empty, 20, -1);
        Press(KeyCode.E);
        Assert.Equal(2, Cards(20));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void AngleBowShootsTwelveArrowsEachLater()
    {
        Start("Hana", string.Empty, 7, -1);
        Press(KeyCode.E);
        bulletMoving[] arrows = EngineHost.Objects.Where(g => g.name == "[Effect]SkillHana03(Clone)").Select(g => g.GetComponent<bulletMoving>()).ToArray();
        Assert.Equal(12, arrows.Length);
        for (int i = 0; i < 12; i++)
        {
            // Arrow i waits 0.1 × i seconds and points at 120 + 2i degrees, so the twelfth waits
            // 1.1 s at 142 degrees. The checks take arrows in the order EngineHost.Objects lists
            // them.
            Assert.Equal(0.1f * i, arrows[i].waitTime, 3);
            Vector3 right = arrows[i].transform.right;
            Assert.Equal(120f + 2f * i, (float)(System.Math.Atan2(right.y, right.x) * 180 / System.Math.PI), 2);
        }
        Assert.Equal(Camera.main.transform.position.y + 12f, arrows[0].transform.position.y, 2);
    }
}
