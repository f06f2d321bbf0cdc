/*
 * Builds a ctrl17 room by hand: a start button, three objects it shows, and four ctrl17c zones
 * with countdown texts. The test checks that the button frees the heroine to act. It also checks
 * that finishing all four zones completes the room's quest.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The room of four zones.
public class RoomTests : GameTest
{
    [Fact]
    public void ButtonFreesTheHeroineAndFourZonesDoneEndTheRoomWithThePayment()
    {
        Stage.Party("Hinata", string.Empty);
        staticScript.questList = new[] { -1, -1, 21, -1 };
        staticScript.questReward = new[] { 0, 0, 4, 0 };
        GameObject miyako = Stage.Street();
        miyakoCtrl ctrl = miyako.GetComponent<miyakoCtrl>();
        ctrl.canAction = false;
        ctrl17 room = Stage.Make("Room", null, new Vector3(50f, 0f, 0f), typeof(ctrl17)).GetComponent<ctrl17>();
        room.btn = Stage.Make("StartButton", null, Vector3.zero, typeof(Button)).GetComponent<Button>();
        room.BtnPlane = Stage.Make("ButtonPlane", null, Vector3.zero);
        room.em1 = Stage.Make("Em1", null, Vector3.zero);
        room.em2 = Stage.Make("Em2", null, Vector3.zero);
        room.em3 = Stage.Make("Em3", null, Vector3.zero);
        room.em1.SetActive(false);
        room.em2.SetActive(false);
        room.em3.SetActive(false);
        ctrl17c[] zones = new ctrl17c[4];
        for (int i = 0; i < 4; i++)
        {
            // Zones 0 to 2 stand at x 60 and zone 3 at 64, each 2 units wide. 64 is four units
            // right, the companion's resting offset in PartyTests.
            zones[i] = Trigger("Zone" + i, new Vector3(i < 3 ? 60f : 64f, 5f, 0f), new Vector2(2f, 10f), typeof(ctrl17c)).GetComponent<ctrl17c>();
            zones[i].tty = Stage.Make("ZoneText" + i, null, Vector3.zero, typeof(Text)).GetComponent<Text>();
        }
        room.a = zones[0];
        room.b = zones[1];
        room.c = zones[2];
        room.d = zones[3];
        Run(dt);
        Assert.Equal("Canvas", Find("turtorialPanel15(Clone)").transform.parent.name);

        room.btn.onClick.Invoke();
        Assert.True(ctrl.canAction);
        Assert.False(room.BtnPlane.activeSelf);
        Assert.True(room.em1.activeSelf && room.em2.activeSelf && room.em3.activeSelf);

        miyako.transform.position = new Vector3(60f, 0f, 0f);
        Run(2f);
        // Two seconds inside bring the text to 8. A second away leaves it at 8 with no completion,
        // so the count runs only while she is inside.
        Assert.Equal("8", zones[0].tty.text);
        miyako.transform.position = new Vector3(100f, 0f, 0f);
        Run(1f);
        Assert.Equal("8", zones[0].tty.text);
        Assert.Null(Find("TextComplete(Clone)"));

        miyako.transform.position = new Vector3(60f, 0f, 0f);
        // At most 900 frames, 15 seconds, are run until the completion text appears.
        for (int frames = 0; frames < 900 && Find("TextComplete(Clone)") == null; frames++)
        {
            Run(dt);
        }
        Assert.Equal("OK", zones[0].tty.text);
        Assert.Equal("OK", zones[3].tty.text);
        // BossDie appears 7 units above the room at (50, 0). Slot 2's quest with reward 4 pays 550
        // power and raises itemsBelongings[4] to 2.
        Assert.Equal(new Vector3(50f, 7f, 0f), Find("BossDie(Clone)").transform.position);
        Assert.Equal(550, staticScript.communicatePower);
        Assert.Equal(2, staticScript.itemsBelongings[4]);
        Assert.Equal(-1, staticScript.questList[2]);
    }
}
