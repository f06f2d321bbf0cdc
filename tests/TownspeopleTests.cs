/*
 * Runs xUnit tests against a Unity scene built through the GameTest helpers Stage, Trigger, Run
 * and dt. Each test builds a street with townspeople, or a dressed doll, then advances simulated
 * time with Run. It then reads component state back: velocity, scale, animator values, sprite
 * names, material colours and blend-shape weights. The helpers below find child renderers by name
 * and return the first match.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Townspeople and the boss, and the dress-up dolls.
public class TownspeopleTests : GameTest
{
    /// <summary>
    /// Health is read from the width of the hp bar sprite, so the hp assertions compare bar widths
    /// rather than a field.
    /// </summary>
    static float Hp(BossCtrl mob)
    {
        return mob.hpBar.GetComponent<SpriteRenderer>().size.x;
    }

    /// <summary>
    /// Uses LINQ First, which throws if no child sprite renderer has that name.
    /// </summary>
    static string Part(GameObject doll, string name)
    {
        return doll.GetComponentsInChildren<SpriteRenderer>().First(r => r.name == name).sprite.name;
    }

    static Material Hair(GameObject doll, string name)
    {
        return doll.GetComponentsInChildren<SkinnedMeshRenderer>().First(r => r.name == name).material;
    }

    [Fact]
    public void WalksAndTurnsAtAMobChance()
    {
        Stage.Street();
        BossCtrl mob = Stage.Townsperson("Mob01", new Vector3(20f, 0f, 0f), 30f, false);
        // The trigger stands at x=26 with a mobChance component, so the mob starting at x=20 walks
        // into it.
        Trigger("Corner", new Vector3(26f, 5f, 0f), new Vector2(2f, 20f), typeof(mobChance));
        Run(0.2f);
        Assert.InRange(mob.GetComponent<Rigidbody2D>().velocity.x, 5f, 9f);
        Assert.True(mob.transform.localScale.x < 0);
        Assert.Equal(1, mob.GetComponent<Animator>().GetInteger("mission"));
        // The hp bar is expected to sit 15 units to the right of the mob's own position.
        Assert.Equal(mob.transform.position.x + 15f, mob.hpBar.transform.position.x, 2);
        // After a further 1.5 seconds the walk is expected to have reversed: velocity turns
        // negative, isLeftToRight clears and the scale sign flips back.
        Run(1.5f);
        Assert.False(mob.isLeftToRight);
        Assert.InRange(mob.GetComponent<Rigidbody2D>().velocity.x, -9f, -5f);
        Assert.True(mob.transform.localScale.x > 0);
    }

    [Fact]
    public void HpDownRulesAndTheHpBar()
    {
        Stage.Street();
        BossCtrl boss = Stage.Townsperson("Boss", new Vector3(20f, 0f, 0f), 30f, true);
        BossCtrl mob = Stage.Townsperson("Mob01", new Vector3(30f, 0f, 0f), 30f, false);
        boss.delayTimes = 1000f;
        mob.delayTimes = 1000f;
        Run(dt);
        // Traced widths for the boss starting at 30: hpDown(91) leaves 30, hpDown(30) gives 20,
        // hpDown(15) with isDamageDouble gives 10, and hpDown(90) gives 0 and ends isLife.
        boss.hpDown(91f);
        Assert.Equal(30f, Hp(boss));
        boss.hpDown(30f);
        Assert.Equal(20f, Hp(boss));
        boss.isDamageDouble = true;
        boss.hpDown(15f);
        Assert.Equal(10f, Hp(boss));
        boss.hpDown(90f);
        Assert.Equal(0f, Hp(boss));
        Assert.False(boss.isLife());
        // The same 91 that left the boss's bar untouched empties the mob's bar.
        mob.hpDown(91f);
        Assert.Equal(0f, Hp(mob));
    }

    [Fact]
    public void StrikesTheHeroineAheadOnly()
    {
        GameObject miyako = Stage.Street();
        miyako.transform.position = new Vector3(-5f, 0f, 0f);
        BossCtrl mob = Stage.Townsperson("Mob01", Vector3.zero, 10f, false);
        Run(0.2f);
        // With the heroine at x=-5, communicatePower is expected to read 300. Once she stands 5
        // units to the mob's right, it is expected to drop to 0 within two steps.
        Assert.Equal(300, staticScript.communicatePower);
        miyako.transform.position = new Vector3(mob.transform.position.x + 5f, 0f, 0f);
        Run(2 * dt);
        Assert.Equal(0, staticScript.communicatePower);
    }

    [Fact]
    public void LeavingTheViewBringsItBackFromTheOtherSideAtFullHpInNewClothes()
    {
        Stage.Street();
        BossCtrl mob = Stage.Townsperson("Mob01", new Vector3(20f, 0f, 0f), 30f, false);
        Run(dt);
        mob.hpDown(10f);
        mob.isDamageDouble = true;
        // These parts' sprite names are joined into one string so a change of any part shows as a
        // different string.
        string[] parts = { "襟", "服A", "袖A", "パンツB", "靴A" };
        string before = string.Join(",", parts.Select(p => Part(mob.gameObject, p)));
        mob.transform.position = new Vector3(30f, 0f, 0f);
        Run(dt);
        // Expected x is -0.9 * 320 / 9, which is -32, on the far side from x=30.
        Assert.Equal(-0.9f * 320f / 9f, mob.transform.position.x, 1);
        Assert.Equal(30f, Hp(mob));
        Assert.False(mob.isDamageDouble);
        Assert.NotEqual(before, string.Join(",", parts.Select(p => Part(mob.gameObject, p))));
    }

    [Fact]
    public void DollIsDressedFromClothPartWithHairForWhoSheIsAndBendsWithHerBones()
    {
        GameObject hinata = Stage.Make("Hinata", null, Vector3.zero);
        dollClothCtrl doll = Stage.Doll(hinata, "Hinata");
        // HairRight is expected to become the alpha of the right ornament's material, while the
        // bangs stay at full alpha.
        doll.HairRight = 0.5f;
        Run(dt);
        Assert.Equal("襟7", Part(hinata, "襟"));
        Assert.Equal("服A4", Part(hinata, "服A"));
        Assert.Equal("袖A5", Part(hinata, "袖A"));
        Assert.Equal("袖B3マスク", Part(hinata, "裏袖Bマスク"));
        Assert.Equal("パンツC3マスク", Part(hinata, "パンツCマスク"));
        Assert.Equal("パンツD", Part(hinata, "もも追加"));
        Assert.Equal("靴B1-2", Part(hinata, "裏靴B2"));
        Assert.Equal(new Color(1f, 0.92156863f, 0.88235295f), hinata.GetComponentsInChildren<SpriteRenderer>().First(r => r.name == "手1").color);
        Assert.Equal("前髪ひなた", Hair(hinata, "doll前髪S").mainTexture.name);
        Assert.Equal("飾りひなた", Hair(hinata, "飾りみぎS").mainTexture.name);
        Assert.Equal(0.5f, Hair(hinata, "飾りみぎS").color.a);
        Assert.Equal(1f, Hair(hinata, "doll前髪S").color.a);

        // Bones a and b turn one way about z, and c and d the other way, before the next step
        // recomputes the blend shapes.
        doll.a.localRotation = doll.b.localRotation = new Quaternion(0f, 0f, 0.05f, 1f);
        doll.c.localRotation = doll.d.localRotation = new Quaternion(0f, 0f, -0.05f, 1f);
        Run(dt);
        // Each of the three body meshes is expected to carry the same weights on blend shapes 2, 3
        // and 4.
        foreach (SkinnedMeshRenderer body in new[] { doll.BS, doll.SK, doll.CS })
        {
            Assert.Equal(45f, body.GetBlendShapeWeight(2), 3);
            Assert.Equal(20f, body.GetBlendShapeWeight(3), 3);
            Assert.Equal(5f / 3f, body.GetBlendShapeWeight(4), 3);
        }
    }
}
