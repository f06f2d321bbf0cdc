/*
 * Plays one scripted run of the street stage from the console. It registers the prefabs, hooks the
 * stage builder to scene loads, sets the party, and names the scene for the loading scene to open.
 * It then advances the engine in batches of frames, holding keys for some of them. After each
 * batch, Step prints the active scene. Once the heroine exists, it also prints the positions, the
 * power, the townsperson's hp bar width and the two selected skill cards.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: plays the engine's part for one stage. Hinata and Kanon are in the party; the heroine
/// walks right, jumps, Hinata's skill hits the townsperson, then Kanon's card もどる takes her home
/// through the loading scene.
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame is 1/60 s, so frame counts are seconds times 60: 90 frames make the 1.5 s walk and
    /// 30 frames make 0.5 s.
    /// </summary>
    const float dt = 1f / 60f;

    public static void Main()
    {
        Stage.RegisterPrefabs();
        // The builder is hooked before the first LoadScene, so both the loading scene and
        // FrontHome are filled when they load.
        SceneManager.sceneLoaded += Stage.Build;
        Stage.Party("Hinata", "Kanon");
        // loadingScript.Start reads loadSceneName to pick the next scene, so it has to be set
        // before LoadingScene loads.
        staticScript.loadSceneName = "FrontHome";
        SceneManager.LoadScene("LoadingScene");
        Step("loading scene", 1);
        Step("front of the home", 2);
        Hold(KeyCode.D, "walk right 1.5 s", 90);
        Hold(KeyCode.Keypad2, "jump", 1);
        Step("in the air 0.5 s", 30);
        Step("landed", 60);
        Hold(KeyCode.E, "Hinata's skill", 1);
        Step("0.5 s later", 30);
        Hold(KeyCode.Keypad9, "switch Kanon's card", 1);
        Hold(KeyCode.Keypad9, "switch Kanon's card", 1);
        Hold(KeyCode.Keypad7, "use Kanon's card", 1);
        Step("front of the home", 2);
    }

    static void Hold(KeyCode key, string step, int frames)
    {
        Input.SetKey(key, true);
        Step(step, frames);
        Input.SetKey(key, false);
    }

    static void Step(string step, int frames)
    {
        EngineHost.Frames(frames, dt);
        string line = string.Format("{0,-22} scene {1,-12}", step, SceneManager.GetActiveScene().name);
        GameObject miyako = GameObject.Find("DollMiyako");
        // Until FrontHome is built there is no DollMiyako, so the line holds only the step and the
        // scene.
        if (miyako != null)
        {
            // Copies made by Instantiate carry "(Clone)" after the prefab's name, so the
            // companions are found as "Doll" plus the party name plus that suffix.
            GameObject a = GameObject.Find("Doll" + staticScript.partyMemberA + "(Clone)");
            GameObject b = GameObject.Find("Doll" + staticScript.partyMemberB + "(Clone)");
            BossCtrl mob = GameObject.Find("Mob01").GetComponent<BossCtrl>();
            // The heroine's y is the last argument, index 9, which the text places right after her
            // x.
            line += string.Format(" heroine x {0,6:F2} y {9,5:F2}  companions x {1,6:F2} {2,6:F2}  power {3}  townsperson hp {4}  cards {5} {6}, {7} {8}",
                miyako.transform.position.x, a.transform.position.x, b.transform.position.x, staticScript.communicatePower,
                mob.hpBar.GetComponent<SpriteRenderer>().size.x,
                staticScript.skillDbs[staticScript.SkillSelectedA].names, staticScript.skillDbs[staticScript.SkillSelectedA].number,
                staticScript.skillDbs[staticScript.SkillSelectedB].names, staticScript.skillDbs[staticScript.SkillSelectedB].number, miyako.transform.position.y);
        }
        Console.WriteLine(line);
    }
}
