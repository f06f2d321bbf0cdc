/*
 * Checks the companion doll spawned for the party. It walks to a point four units from the
 * heroine, on the side behind her. While she stands in the StopPoint trigger, it goes to the chair
 * point instead.
 */
using UnityEngine;
using Xunit;

// Companions following the heroine, and sitting at the table.
public class PartyTests : GameTest
{
    [Fact]
    public void CompanionWalksToItsPartyPointAndSitsWhileTheHeroineIsAtTheTable()
    {
        Stage.Party("Hinata", string.Empty);
        Stage.Street();
        Stage.Make("StopPointChairA", null, new Vector3(-20f, 0f, 0f));
        // A 4 by 10 trigger at x -10. While the heroine is inside it, the companion is expected at
        // the chair object at -20.
        Trigger("StopPoint", new Vector3(-10f, 5f, 0f), new Vector2(4f, 10f), typeof(StopPointScript));
        Run(0.5f);
        GameObject hinata = Find("DollHinata(Clone)");
        Assert.Equal(1, hinata.GetComponent<Animator>().GetInteger("mission"));
        Assert.True(hinata.transform.localScale.x < 0);
        Run(3f);
        Assert.Equal(4f, hinata.transform.position.x, 1);
        Assert.Equal(0, hinata.GetComponent<Animator>().GetInteger("mission"));

        // She walks right, then left: the companion stays behind her both ways.
        foreach (var (key, behind) in new[] { (KeyCode.D, -4f), (KeyCode.A, 4f) })
        {
            Input.SetKey(key, true);
            Run(2f);
            Input.SetKey(key, false);
            Run(3f);
            Assert.Equal(X("DollMiyako") + behind, hinata.transform.position.x, 1);
        }

        Find("DollMiyako").transform.position = new Vector3(-10f, 0f, 0f);
        Run(4f);
        Assert.Equal(-20f, hinata.transform.position.x, 1);

        // Once she leaves the trigger, the companion turns right and follows her again, to 10 + 4
        // = 14.
        Find("DollMiyako").transform.position = new Vector3(10f, 0f, 0f);
        Run(0.5f);
        Assert.True(hinata.transform.localScale.x < 0);
        Run(3f);
        Assert.Equal(14f, hinata.transform.position.x, 1);
        Assert.Empty(EngineHost.Errors);
    }
}
