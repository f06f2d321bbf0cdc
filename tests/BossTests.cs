/*
 * Plays the boss room through: walking right takes control away while the room manager brings in
 * the boss, then control and a title return, a spawned attack of power 90 defeats the boss, a mask
 * appears under Canvas, and the active scene turns to HomeScene with no logged errors.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The boss room and the way home after the boss.
public class BossTests : GameTest
{
    [Fact]
    public void TheBossAppearsFightsAndOnDefeatTheHeroineGoesHome()
    {
        GameObject miyako = Stage.Street();
        miyako.transform.position = new Vector3(-10f, 0f, 0f);
        BossCtrl boss = Stage.Townsperson("Boss", new Vector3(5f, 0f, 0f), 30f, true);
        // The boss starts disabled and inactive, so the checks after the walk show that the room
        // turned it on.
        boss.enabled = false;
        boss.gameObject.SetActive(false);
        ctrl18 room = Stage.Make("RoomManager", null, Vector3.zero, typeof(ctrl18)).GetComponent<ctrl18>();
        room.imi = boss.gameObject;
        room.imj = Stage.Make("BossTitle", null, Vector3.zero);
        room.audios = Stage.Make("BossAudio", null, Vector3.zero);
        room.imj.SetActive(false);
        room.audios.SetActive(false);

        Input.SetKey(KeyCode.D, true);
        Run(0.5f);
        Input.SetKey(KeyCode.D, false);
        Assert.False(miyako.GetComponent<miyakoCtrl>().canAction);
        Assert.True(boss.gameObject.activeSelf);
        Assert.Equal(5f, boss.transform.position.x, 2);

        Run(3f);
        Assert.True(miyako.GetComponent<miyakoCtrl>().canAction);
        Assert.True(room.imj.activeSelf);
        Assert.True(boss.transform.position.x > 5.5f);

        GameObject.Instantiate(Resources.Load<GameObject>("object/eff/[Effect]SkillHinataAttack"), boss.transform.position, new Quaternion()).GetComponent<bulletCollScript>().power = 90;
        Run(2 * dt);
        Assert.False(boss.isLife());
        // The mask is expected no sooner than 1.4 s and no later than 1.6 s after the defeat.
        Run(1.4f);
        Assert.Null(Find("ImageMask(Clone)"));
        Run(0.2f);
        Assert.Equal("Canvas", Find("ImageMask(Clone)").transform.parent.name);
        Run(4f);
        Assert.Equal("HomeScene", SceneManager.GetActiveScene().name);
        Assert.Empty(EngineHost.Errors);
    }
}
