/*
 * Tests the heroine that Stage.Street builds for each test. Frames are stepped with keys, axes or
 * on-screen controls. The tests then check her position, facing, the Animator's mission number,
 * her velocity and the shared power in staticScript. Hits come from small trigger objects,
 * carrying mobShoot or mobShoot2, placed five units above her.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Heroine control, the heroine hit, and the power pickup.
public class HeroineTests : GameTest
{
    readonly GameObject miyako;

    public HeroineTests()
    {
        miyako = Stage.Street();
    }

    miyakoCtrl Ctrl { get { return miyako.GetComponent<miyakoCtrl>(); } }
    int Mission { get { return miyako.GetComponent<Animator>().GetInteger("mission"); } }
    Vector2 Velocity { get { return miyako.GetComponent<Rigidbody2D>().velocity; } }

    GameObject Shot(System.Type script)
    {
        return Trigger("Shot", miyako.transform.position + new Vector3(0f, 5f, 0f), new Vector2(1f, 1f), script);
    }

    [Fact]
    public void KeysWalkRunGuardAndStopAtTheBorder()
    {
        Stage.Party("Hinata", string.Empty);
        Run(dt);
        Input.SetKey(KeyCode.D, true);
        Run(1f);
        // D alone moves her about five units a second. These tests expect a negative x scale while
        // she faces right.
        Assert.InRange(miyako.transform.position.x, 4.8f, 5.1f);
        Assert.Equal(1, Mission);
        Assert.True(miyako.transform.localScale.x < 0);

        // Keypad6 held with D takes her from 5 to about 15 in one second and sets mission 2.
        Input.SetKey(KeyCode.Keypad6, true);
        Run(1f);
        Assert.InRange(miyako.transform.position.x, 14.7f, 15.1f);
        Assert.Equal(2, Mission);

        Input.SetKey(KeyCode.Keypad4, true);
        // Two frames let the guard take hold before x is sampled. After that, x must stay fixed
        // for half a second.
        Run(2 * dt);
        float x = miyako.transform.position.x;
        Run(0.5f);
        Assert.Equal(x, miyako.transform.position.x);
        Assert.Equal(7, Mission);

        Input.SetKey(KeyCode.Keypad4, false);
        Input.SetKey(KeyCode.Keypad6, false);
        // Keypad4 and Keypad6 are released but D stays held, so from 119 she stops at the border
        // between 120 and 120.2.
        miyako.transform.position = new Vector3(119f, 0f, 0f);
        Run(1f);
        Assert.InRange(miyako.transform.position.x, 120f, 120.2f);
        Assert.Equal(0, Mission);

        // Even with D still held, the axis at -1 turns her round and moves her about 5 units left.
        Input.SetAxis("X axis", -1f);
        Run(1f);
        Assert.InRange(miyako.transform.position.x, 114.9f, 115.3f);
        Assert.True(miyako.transform.localScale.x > 0);

        Assert.Equal(0, staticScript.SkillSelectedA);
        Input.SetAxis("3th axis", 1f);
        Run(0.5f);
        Assert.Equal(1, staticScript.SkillSelectedA);
    }

    [Fact]
    public void StickAndTouchButtonsMoveAndJumpAndTheSwitchHidesThePad()
    {
        Run(dt);
        VirtualJoystick stick = Find("XYAxis").GetComponent<VirtualJoystick>();
        // A press at (100, 200) gives a stick x of about -0.52, which walks her about 5 units left
        // in a second.
        stick.OnPointerDown(new PointerEventData { position = new Vector2(100f, 200f) });
        Assert.Equal(-0.52f, stick.InputDirection.x, 2);
        Run(1f);
        Assert.InRange(miyako.transform.position.x, -5.1f, -4.8f);
        Assert.True(miyako.transform.localScale.x > 0);
        stick.OnPointerUp(null);
        Run(2 * dt);
        float x = miyako.transform.position.x;
        Run(0.5f);
        Assert.Equal(x, miyako.transform.position.x);

        VirtualButton a = Find("ImageA").GetComponent<VirtualButton>();
        a.OnPointerDown(null);
        Run(dt);
        Assert.Equal(20f, Velocity.y, 1);
        Assert.False(a.isDown);

        Find("ButtonCtrlPlaneOnOff").GetComponent<Button>().onClick.Invoke();
        Assert.Null(Find("PanelCtrls"));
        Assert.Equal("switchA_off", Find("ButtonCtrlPlaneOnOff").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void WithoutTheTouchPadTheKeysAndHitsStillWork()
    {
        Find("XYAxis").SetActive(false);
        Run(dt);
        // Unguarded, the hit drops the power to 0. Three seconds later her keys must still walk
        // and jump her, with no errors logged.
        Shot(typeof(mobShoot));
        Run(dt);
        Assert.Equal(0, staticScript.communicatePower);
        Run(3f);
        float x = miyako.transform.position.x;
        Input.SetKey(KeyCode.D, true);
        Run(1f);
        Assert.InRange(miyako.transform.position.x - x, 4.8f, 5.1f);
        Press(KeyCode.Keypad2);
        Assert.Equal(20f, Velocity.y, 1);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void OneJumpPerLanding()
    {
        Run(dt);
        Press(KeyCode.Keypad2);
        Assert.Equal(20f, Velocity.y, 1);
        Run(0.1f);
        // Six frames after the first jump she is still airborne. The press must add nothing, so
        // the velocity has fallen below 16.
        Press(KeyCode.Keypad2);
        Assert.True(Velocity.y < 16f);
        Run(1f);
        Assert.Equal(0f, Velocity.y);
        Assert.Equal(0f, miyako.transform.position.y, 2);
        Press(KeyCode.Keypad2);
        Assert.Equal(20f, Velocity.y, 1);
    }

    [Fact]
    public void PowerCounterStepsTowardThePower()
    {
        Run(dt);
        // The asserted 310, 320, 321 show the counter moving by 10 while at least 10 short of 325,
        // then by 1.
        staticScript.communicatePower = 325;
        Text counter = Find("ImageHpText").GetComponentInChildren<Text>();
        Run(dt);
        Assert.Equal("310", counter.text);
        Run(dt);
        Assert.Equal("320", counter.text);
        Run(dt);
        Assert.Equal("321", counter.text);
        Run(0.1f);
        Assert.Equal("325", counter.text);
    }

    [Fact]
    public void HitKnocksBackDropsThePowerAndLeavesHerInvincible()
    {
        Run(dt);
        Input.SetKey(KeyCode.Keypad4, true);
        Shot(typeof(mobShoot));
        Run(dt);
        Assert.Equal(300, staticScript.communicatePower);
        Input.SetKey(KeyCode.Keypad4, false);

        staticScript.communicatePower = 250;
        Shot(typeof(mobShoot));
        Run(dt);
        // The 250 power lost comes back as pickups of 100, 100 and 50. The hit also gives a
        // knockback of 7 on x and mission 17.
        Assert.Equal(0, staticScript.communicatePower);
        Assert.Equal(new[] { 100, 100, 50 }, EngineHost.Objects.Where(g => g.name == "CommunicationPower(Clone)").Select(g => g.GetComponent<ComPowScript>().values));
        Assert.Equal(7f, Velocity.x, 1);
        Assert.Equal(17, Mission);
        Assert.Null(Find("Shot"));

        // A shot on the very next frame must not bring the ImageMask, as she is still invincible.
        Shot(typeof(mobShoot2));
        Run(dt);
        Assert.Null(Find("ImageMask(Clone)"));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void HanasShieldTakesTheHit()
    {
        Stage.Party("Hana", string.Empty);
        staticScript.SkillSelectedA = 6;
        Run(dt);
        Press(KeyCode.E);
        Assert.True(Ctrl.hanaShiled.activeSelf);
        Shot(typeof(mobShoot2));
        Run(dt);
        Assert.Equal(300, staticScript.communicatePower);
        Assert.False(Ctrl.hanaShiled.activeSelf);
    }

    [Fact]
    public void FatalHitUnlessHinataHasCardsOfHerSavingSkill()
    {
        Stage.Party("Hinata", string.Empty);
        staticScript.communicatePower = 0;
        // At zero power, one card of skill 4 is spent instead of bringing the ImageMask, and the
        // SkillHinata03 effect appears. After 3.1 seconds, with no card left, the next hit puts
        // the ImageMask under Canvas.
        staticScript.skillDbs[4].number = 1;
        Run(dt);
        Shot(typeof(mobShoot2));
        Run(dt);
        Assert.Equal(0, staticScript.skillDbs[4].number);
        Assert.NotNull(Find("[Effect]SkillHinata03(Clone)"));
        Assert.Null(Find("ImageMask(Clone)"));

        Run(3.1f);
        Shot(typeof(mobShoot2));
        Run(dt);
        Assert.Equal("Canvas", Find("ImageMask(Clone)").transform.parent.name);
    }

    [Fact]
    public void PickupWaitsOneSecondThenAddsItsValueCappedAt999()
    {
        Run(dt);
        staticScript.communicatePower = 995;
        GameObject pickup = GameObject.Instantiate(Resources.Load<GameObject>("object/CommunicationPower"), new Vector3(0f, 5f, 0f), new Quaternion());
        pickup.GetComponent<ComPowScript>().values = 10;
        // Half a second of touching adds nothing. Brought back 1.1 s after spawning, it is taken
        // at once: 995 + 10 is capped to 999 and the pickup is destroyed.
        Run(0.5f);
        Assert.Equal(995, staticScript.communicatePower);
        pickup.transform.position = new Vector3(10f, 5f, 0f);
        Run(0.6f);
        pickup.transform.position = new Vector3(0f, 5f, 0f);
        Run(dt);
        Assert.Equal(999, staticScript.communicatePower);
        Assert.True(pickup == null);
    }
}
