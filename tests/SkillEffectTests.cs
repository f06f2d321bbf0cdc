/*
 * Tests skill effect prefabs loaded from Resources against hand-made townspeople, companions and a
 * flyScript object. Damage is read from the width of each townsperson's hp bar sprite.
 */
using UnityEngine;
using Xunit;

// Skill effects: hits on townspeople, arrows, following shields, Kanon's barrier, the flying effect.
public class SkillEffectTests : GameTest
{
    static GameObject Spawn(string path, Vector3 position)
    {
        return GameObject.Instantiate(Resources.Load<GameObject>(path), position, new Quaternion());
    }

    static float Hp(BossCtrl mob)
    {
        // Each hit in these tests lowers this width by 10, or by 20 on a doubled mob.
        return mob.hpBar.GetComponent<SpriteRenderer>().size.x;
    }

    static BossCtrl StandingTownsperson(string name, float x)
    {
        BossCtrl mob = Stage.Townsperson(name, new Vector3(x, 0f, 0f), 30f, false);
        mob.delayTimes = 1000f;
        return mob;
    }

    [Fact]
    public void HitsLowerTheHpOfEveryTownspersonTouchedOrOfTheFirstOnly()
    {
        Stage.Street();
        BossCtrl first = StandingTownsperson("Mob01", 10f);
        BossCtrl second = StandingTownsperson("Mob02", 12f);
        Run(dt);
        // Placed at 11, between the mobs at 10 and 12, the attack hits both, leaving each at 20.
        Spawn("object/eff/[Effect]SkillHinataAttack", new Vector3(11f, 5f, 0f));
        Run(0.5f);
        Assert.Equal(20f, Hp(first));
        Assert.Equal(20f, Hp(second));

        // The arrow at 9.5 hits only the nearer mob, taking it from 20 to 10, and is destroyed.
        GameObject arrow = Spawn("object/eff/[Effect]SkillHana03", new Vector3(9.5f, 5f, 0f));
        Run(2 * dt);
        Assert.Equal(10f, Hp(first));
        Assert.Equal(20f, Hp(second));
        Assert.True(arrow == null);
    }

    [Fact]
    public void ArrowWaitsThenMovesAgainstItsRotation()
    {
        // A 90 degree turn about z points transform.right up. Moving against it means falling in y
        // with x held at 0.
        GameObject arrow = GameObject.Instantiate(Resources.Load<GameObject>("object/eff/[Effect]SkillHana03"), new Vector3(0f, 20f, 0f), Quaternion.AngleAxis(90f, new Vector3(0f, 0f, 1f)));
        arrow.GetComponent<bulletMoving>().setWaitAndAngle(0.5f);
        Run(0.4f);
        Assert.Equal(20f, arrow.transform.position.y);
        Run(0.5f);
        // Run(0.4f) is 24 frames, inside the 0.5 s wait, so y is unchanged. The 30 frames after
        // leave about 0.4 s of travel, some 7 units down.
        Assert.InRange(arrow.transform.position.y, 12.7f, 13.2f);
        Assert.Equal(0f, arrow.transform.position.x, 3);
    }

    [Fact]
    public void ShieldFollowsItsCompanionAndStaysWhenTheCompanionIsGone()
    {
        Stage.Party("Hinata", string.Empty);
        staticScript.SkillSelectedA = 1;
        Stage.Street();
        Run(dt);
        Press(KeyCode.E);
        GameObject hinata = Find("DollHinata(Clone)");
        GameObject shield = Find("[Effect]SkillHinata02(Clone)");
        Run(3f);
        Assert.Equal(hinata.transform.position.x, shield.transform.position.x, 2);
        // Skill 1's shield sits on the companion's x and 4 units above it.
        Assert.Equal(hinata.transform.position.y + 4f, shield.transform.position.y, 3);
        Object.Destroy(hinata);
        Run(dt);
        Vector3 last = shield.transform.position;
        Run(0.5f);
        Assert.Equal(last, shield.transform.position);
        Assert.Empty(EngineHost.Errors);

        // Clearing followPoint on the loaded prefab leaves the next copy with nothing to follow.
        // That copy must be gone within a frame.
        Resources.Load<GameObject>("object/eff/[Effect]SkillHinata02").GetComponent<bulletFollowScript>().followPoint = null;
        GameObject lost = Spawn("object/eff/[Effect]SkillHinata02", Vector3.zero);
        Run(dt);
        Assert.True(lost == null);
    }

    [Fact]
    public void KanonsBarrierDoublesDamageAndKeepsTheHeroineFromHarm()
    {
        Stage.Party("Kanon", string.Empty);
        staticScript.SkillSelectedA = 21;
        GameObject miyako = Stage.Street();
        BossCtrl mob = StandingTownsperson("Mob01", 20f);
        Run(dt);
        Press(KeyCode.E);
        Run(dt);
        Trigger("Shot", new Vector3(0f, 5f, 0f), new Vector2(1f, 1f), typeof(mobShoot2));
        Run(dt);
        // Inside the barrier from Kanon's skill 21, the shot leaves the power at 300.
        Assert.Equal(300, staticScript.communicatePower);

        mob.transform.position = new Vector3(2f, 0f, 0f);
        Run(dt);
        Assert.True(mob.isDamageDouble);
        Spawn("object/eff/[Effect]SkillHinataAttack", new Vector3(2f, 5f, 0f));
        Run(dt);
        // At x 2 the mob is marked for double damage, so one attack takes it from 30 to 10. Moved
        // back to 20, it loses the mark.
        Assert.Equal(10f, Hp(mob));
        mob.transform.position = new Vector3(20f, 0f, 0f);
        Run(dt);
        Assert.False(mob.isDamageDouble);

        miyako.transform.position = new Vector3(30f, 0f, 0f);
        Run(dt);
        Trigger("Shot", new Vector3(30f, 5f, 0f), new Vector2(1f, 1f), typeof(mobShoot2));
        Run(dt);
        // At x 30, outside the barrier, the same shot takes all the power.
        Assert.Equal(0, staticScript.communicatePower);
    }

    [Fact]
    public void FlyingEffectMovesBendsAndEndsWithItsTarget()
    {
        GameObject fly = Stage.Make("Fly", null, Vector3.zero, typeof(flyScript));
        flyScript script = fly.GetComponent<flyScript>();
        script.flyPoint = Stage.Make("FlyPoint", fly.transform, Vector3.zero);
        script.flyPoint.AddComponent<Rigidbody2D>().gravityScale = 0f;
        script.tagPoint = Stage.Make("Target", null, new Vector3(-0.5f, 1f, 0f));
        SkinnedMeshRenderer[] wings = new SkinnedMeshRenderer[10];
        for (int i = 0; i < 10; i++)
        {
            wings[i] = Stage.Make("Wing" + i, fly.transform, Vector3.zero, typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
        }
        script.shape1 = wings[0]; script.shape2 = wings[1]; script.shape3 = wings[2]; script.shape4 = wings[3]; script.shape5 = wings[4];
        script.shape6 = wings[5]; script.shape7 = wings[6]; script.shape8 = wings[7]; script.shape9 = wings[8]; script.shape10 = wings[9];
        Run(dt);
        // (-1, 2) is twice the offset from the fly point at the origin to the target at (-0.5, 1).
        Assert.Equal(new Vector2(-1f, 2f), script.flyPoint.GetComponent<Rigidbody2D>().velocity);
        Assert.Null(fly.transform.parent);
        foreach (SkinnedMeshRenderer wing in wings)
        {
            Assert.Equal(10f, wing.GetBlendShapeWeight(0), 3);
            Assert.Equal(-20f, wing.GetBlendShapeWeight(1), 3);
        }
        Object.Destroy(script.tagPoint);
        Run(2 * dt);
        // Destroying the target ends the effect within two frames.
        Assert.True(fly == null);
    }
}
