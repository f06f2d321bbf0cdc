/*
 * Tests quest payment on arrival. A test fills staticScript's four quest slots and rewards, then
 * loads a scene whose load handler adds a Canvas and the quest script. It then checks the cleared
 * slot, the item count and the power.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Quests paid on arrival, and the first-visit tutorial at the front of the home.
public class QuestTests : GameTest
{
    static void Arrive(string scene, System.Type quest)
    {
        // The handler is never removed, so a later load of the same scene gets a new quest object
        // too. The second Supermarket load below relies on this to show that the quest pays only
        // once.
        SceneManager.sceneLoaded += s => { if (s.name == scene) { Stage.Make("Canvas", null, Vector3.zero, typeof(RectTransform)); Stage.Make("Quest", null, Vector3.zero, quest); } };
        SceneManager.LoadScene(scene);
        Run(2 * dt);
    }

    [Fact]
    public void PartyQuestClearsItsSlotPaysOnceAndCapsPower()
    {
        // Slot 2 holds quest 5 with reward 1. The slot clears, itemsBelongings[1] rises to 2, and
        // 900 power is capped at 999.
        staticScript.questList = new[] { -1, -1, 5, -1 };
        staticScript.questReward = new[] { 0, 0, 1, 0 };
        staticScript.communicatePower = 900;
        Stage.Party("Hinata", string.Empty);
        Arrive("Supermarket", typeof(quest07));
        Assert.Equal(new[] { -1, -1, -1, -1 }, staticScript.questList);
        Assert.Equal(2, staticScript.itemsBelongings[1]);
        Assert.Equal(999, staticScript.communicatePower);

        staticScript.communicatePower = 500;
        SceneManager.LoadScene("Supermarket");
        Run(2 * dt);
        Assert.Equal(500, staticScript.communicatePower);
        Assert.Equal(2, staticScript.itemsBelongings[1]);
    }

    [Fact]
    public void PartyQuestInSlotThreeWithRewardFourPays()
    {
        staticScript.questList = new[] { -1, -1, -1, 31 };
        staticScript.questReward = new[] { 0, 0, 0, 4 };
        Stage.Party("Koyori", "Hinata");
        Arrive("Department", typeof(quest16));
        Assert.Equal(-1, staticScript.questList[3]);
        // The reward number picks the item index: reward 1 raises item 1, reward 3 item 3 and
        // reward 4 item 4.
        Assert.Equal(2, staticScript.itemsBelongings[4]);
        Assert.Equal(600, staticScript.communicatePower);
    }

    [Fact]
    public void PlainSlotQuestPaysWithItsEffects()
    {
        staticScript.questList = new[] { -1, 1, -1, -1 };
        staticScript.questReward = new[] { 0, 3, 0, 0 };
        Arrive("Convenience", typeof(quest13));
        Assert.Equal(-1, staticScript.questList[1]);
        Assert.Equal(2, staticScript.itemsBelongings[3]);
        Assert.Equal(350, staticScript.communicatePower);
        // Here the completion text must sit under Canvas and the sound under the quest object.
        Assert.Equal("Canvas", Find("TextComplete(Clone)").transform.parent.name);
        Assert.Equal("Quest", Find("AudioComplete(Clone)").transform.parent.name);
    }

    [Fact]
    public void FrontHomeTutorialOnlyOnTheFirstVisit()
    {
        SceneManager.LoadScene("FrontHome");
        Run(2 * dt);
        Assert.Equal("Canvas", Find("turtorialPanel13(Clone)").transform.parent.name);
        Assert.Equal("Canvas", Find("turtorialPanel12(Clone)").transform.parent.name);
        SceneManager.LoadScene("FrontHome");
        Run(2 * dt);
        Assert.Null(Find("turtorialPanel13(Clone)"));
        Assert.Null(Find("turtorialPanel12(Clone)"));
    }
}
