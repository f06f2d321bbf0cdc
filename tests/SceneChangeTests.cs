/*
 * Tests travel through LoadingScene, which opens the scene named in loadSceneName. With Kanon in
 * the party, skill 22 takes the heroine to FrontHome and records the scene. Skill 23 brings her
 * back to the recorded place.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Scene changes through the loading scene, the heroine placed at ScenePosition and facing as isFaceLeft says.
public class SceneChangeTests : GameTest
{
    [Fact]
    public void KanonBackGoesHomeThroughTheLoadingSceneAndKanonWarpComesBack()
    {
        SceneManager.sceneLoaded += s => { if (s.name == "Park") { Stage.Street(); } };
        Stage.Party("Hinata", "Kanon");
        staticScript.loadSceneName = "Park";
        staticScript.isFaceLeft = false;
        SceneManager.LoadScene("LoadingScene");
        Run(3 * dt);
        Assert.Equal("Park", SceneManager.GetActiveScene().name);
        Assert.True(Find("DollMiyako").transform.localScale.x < 0);
        Assert.True(staticScript.isFaceLeft);

        Find("DollMiyako").transform.position = new Vector3(30f, 0f, 0f);
        staticScript.SkillSelectedB = 22;
        Press(KeyCode.Keypad7);
        // The skill moves to LoadingScene on the press frame itself. Two more frames reach
        // FrontHome, with her at x 0.
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
        Run(2 * dt);
        Assert.Equal("FrontHome", SceneManager.GetActiveScene().name);
        Assert.Equal(0f, X("DollMiyako"));
        Assert.Equal("Park", staticScript.KanonSceneRecode);

        staticScript.SkillSelectedB = 23;
        Press(KeyCode.Keypad7);
        Run(3 * dt);
        Assert.Equal("Park", SceneManager.GetActiveScene().name);
        // She returns to x 30, now facing left.
        Assert.Equal(30f, X("DollMiyako"), 1);
        Assert.True(Find("DollMiyako").transform.localScale.x > 0);
    }
}
