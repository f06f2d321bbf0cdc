/*
 * Builds by hand the objects that the game's scripts expect to find. RegisterPrefabs registers the
 * prefabs that scripts load by path, and Build, hung on scene loads, fills each loaded scene
 * according to its name. Every object comes from Make, which adds it to the scene at once and
 * always treats the given position as a world position. Character, Doll and Townsperson stack on
 * Make to give characters a falling body, a box from the feet up and the named renderers their
 * scripts look up. Street lays out the shared street with the heroine, her party points and the
 * canvas controls.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of the engine: the prefabs that the scripts load by path, and the
/// scenes "LoadingScene" and the street stage "FrontHome", built as the editor would hold them.
/// Ground level is y 0; characters have their pivot at their feet.
/// </summary>
public static class Stage
{
    /// <summary>
    /// RegisterPrefabs makes one companion prefab per name under "object/tensi/Doll" plus the name.
    /// A party member set in Party must be one of these names, since Program finds the companions
    /// as "Doll" plus the name plus "(Clone)".
    /// </summary>
    public static readonly string[] Companions = { "Hinata", "Hana", "Akari", "Koyori", "Kanon" };

    /// <summary>
    /// Each name becomes a child of the doll root carrying a SpriteRenderer, and meshParts below
    /// likewise carries a SkinnedMeshRenderer. The names are looked up by their exact text, so they
    /// must stay as written.
    /// </summary>
    static readonly string[] spriteParts = { "下着A", "下着B", "服A", "襟", "袖A", "袖B", "袖Bマスク", "裏袖A", "裏袖B", "裏袖Bマスク", "手袋A", "手袋B", "裏手袋A", "裏手袋B", "靴A", "靴B", "靴Aマスク", "裏靴A", "裏靴B", "裏靴B2", "裏靴Aマスク", "靴下A", "靴下B", "裏靴下A", "裏靴下B", "パンツ補正", "パンツA", "パンツB", "パンツC", "パンツCマスク", "裏パンツB", "裏パンツC", "裏パンツCマスク", "もも追加マスク", "もも追加", "裏もも追加マスク", "手1", "手2", "手3", "手4", "手5", "裏手1", "裏手2", "裏手3", "裏手5", "足", "裏足", "裏足2" };
    static readonly string[] meshParts = { "服BS", "服CS", "スカートS", "doll前髪S", "doll横髪S", "doll内髪S", "doll後ろ髪S", "飾りみぎS", "飾り左S", "飾り中S" };

    /// <summary>
    /// The parent is set before the position, and setting the parent keeps the world position, so
    /// the position is always taken as a world position. For example, a child made at (4, 0, 0)
    /// under a root at x 10 gets local x -6.
    /// </summary>
    public static GameObject Make(string name, Transform parent, Vector3 position, params Type[] types)
    {
        GameObject g = new GameObject(name, types);
        g.transform.parent = parent;
        g.transform.position = position;
        return g;
    }

    public static Collider2D Box(GameObject g, Vector2 size, Vector2 offset, bool trigger)
    {
        Collider2D box = g.AddComponent<Collider2D>();
        box.size = size;
        box.offset = offset;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A character of the given height standing on its feet, with a body under gravity.</summary>
    public static GameObject Character(string name, Vector3 position, string tag, float height, params Type[] types)
    {
        GameObject g = Make(name, null, position, types);
        g.tag = tag;
        g.AddComponent<Rigidbody2D>().gravityScale = 5f;
        g.AddComponent<Animator>();
        // The box is offset by half the height so it reaches up from the feet. A height of 10
        // gives a 2 by 10 box centred at y 5, covering y 0 to 10 above the pivot.
        Box(g, new Vector2(2f, height), new Vector2(0f, height / 2f), false);
        return g;
    }

    /// <summary>A dress-up doll: the child renderers that dollClothCtrl looks up by name, its bones and bodies.</summary>
    public static dollClothCtrl Doll(GameObject root, string whoAmI)
    {
        foreach (string part in spriteParts)
        {
            Make(part, root.transform, root.transform.position, typeof(SpriteRenderer));
        }
        foreach (string part in meshParts)
        {
            Make(part, root.transform, root.transform.position, typeof(SkinnedMeshRenderer));
        }
        dollClothCtrl doll = root.AddComponent<dollClothCtrl>();
        doll.whoAmI = whoAmI;
        doll.player = root.transform;
        doll.a = Make("boneA", root.transform, root.transform.position).transform;
        doll.b = Make("boneB", root.transform, root.transform.position).transform;
        doll.c = Make("boneC", root.transform, root.transform.position).transform;
        doll.d = Make("boneD", root.transform, root.transform.position).transform;
        doll.BS = Make("bodyBS", root.transform, root.transform.position, typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
        doll.SK = Make("bodySK", root.transform, root.transform.position, typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
        doll.CS = Make("bodyCS", root.transform, root.transform.position, typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
        return doll;
    }

    /// <summary>A townsperson (or the boss): BossCtrl with its hp bar, on a dress-up doll.</summary>
    public static BossCtrl Townsperson(string name, Vector3 position, float hp, bool isBoss)
    {
        GameObject g = Character(name, position, "mob", 10f);
        BossCtrl ctrl = g.AddComponent<BossCtrl>();
        ctrl.hp = hp;
        ctrl.isBoss = isBoss;
        // The bar is a child of the townsperson, and Program reads the width of its SpriteRenderer
        // as the townsperson's hp.
        ctrl.hpBar = Make(name + "Bar", g.transform, position, typeof(SpriteRenderer));
        Doll(g, isBoss ? "Boss" : "Mob");
        return ctrl;
    }

    static void Prefab(string path, Vector2 box, params Type[] types)
    {
        // The object is named after the last path segment, so "object/eff/CallCars" gives
        // "CallCars". A path without '/' keeps its whole text, because LastIndexOf gives -1 and
        // the substring starts at 0.
        GameObject g = new GameObject(path.Substring(path.LastIndexOf('/') + 1), types);
        // A zero width, as Vector2.zero passes, means the prefab gets no collider. Any other size
        // gives a trigger box centred on the pivot.
        if (box.x > 0f)
        {
            Box(g, box, Vector2.zero, true);
        }
        Resources.Register(path, g);
    }

    /// <summary>Registers the prefabs that the scripts load by path, with the components that do their work.</summary>
    public static void RegisterPrefabs()
    {
        foreach (string name in Companions)
        {
            GameObject doll = Character("Doll" + name, Vector3.zero, "partner", 8f, typeof(partyCtrl));
            Resources.Register("object/tensi/Doll" + name, doll);
        }
        foreach (string name in new[] { "[Effect]SkillHinata02", "[Effect]AkariSkill01", "[Effect]AkariSkill05", "[Effect]KoyoriSkill05" })
        {
            Prefab("object/eff/" + name, Vector2.zero, typeof(bulletFollowScript));
        }
        foreach (string name in new[] { "[Effect]SkillHinataAttack", "[Effect]SkillHinata01", "[Effect]SkillHana04", "[Effect]AkariSkill03", "[Effect]AkariSkill04", "CallCars" })
        {
            Prefab("object/eff/" + name, new Vector2(6f, 8f), typeof(bulletCollScript));
        }
        foreach (string name in new[] { "[Effect]AkariSkill02", "[Effect]KoyoriSkill04" })
        {
            Prefab("object/eff/" + name, new Vector2(20f, 10f), typeof(mobChance));
        }
        Prefab("object/eff/[Effect]SkillHana03", new Vector2(1f, 1f), typeof(bulletMoving), typeof(bulletCollScript));
        // Load is asked for the object just registered under that path, so the flag is set on the
        // prefab before anything is copied from it.
        Resources.Load<GameObject>("object/eff/[Effect]SkillHana03").GetComponent<bulletCollScript>().isMulti = false;
        Prefab("object/eff/[Effect]KanonSkill02", new Vector2(10f, 10f), typeof(KanonFinalSkill));
        Prefab("object/CommunicationPower", new Vector2(1f, 1f), typeof(ComPowScript), typeof(Rigidbody2D));
        // With a gravity scale of 0, the communication power prefab's body does not fall.
        Resources.Load<GameObject>("object/CommunicationPower").GetComponent<Rigidbody2D>().gravityScale = 0f;
        Prefab("object/eff/BossDie", Vector2.zero, typeof(bossDieScript));
    }

    /// <summary>Sets the party as the party screen would.</summary>
    public static void Party(string memberA, string memberB)
    {
        staticScript.partyMemberA = memberA;
        staticScript.partyMemberB = memberB;
        // These names match the two children of the heroine that Street makes, 4 and 7 to her
        // side.
        staticScript.partyMemberAPos = "PartyPointA";
        staticScript.partyMemberBPos = "PartyPointB";
    }

    /// <summary>The scene builder that the host hangs on SceneManager.sceneLoaded.</summary>
    public static void Build(Scene scene)
    {
        // Only the two scene names below build anything; any other loaded scene stays empty.
        if (scene.name == "LoadingScene")
        {
            Make("LoadingManager", null, Vector3.zero, typeof(loadingScript));
        }
        else if (scene.name == "FrontHome")
        {
            Street();
            Make("QuestManager", null, Vector3.zero, typeof(questFrontHome));
            Townsperson("Mob01", new Vector3(9f, 0f, 0f), 30f, false).delayTimes = 1000f;
        }
    }

    /// <summary>
    /// What every street stage holds: floor, borders, camera, the heroine with her camera and party
    /// points, the canvas with the hp text, touch controls and skill icons, and the skill manager.
    /// </summary>
    public static GameObject Street()
    {
        // The floor is 2 high and centred at y -1, so its top is the ground at y 0. It is 300 wide
        // and centred at x 40, so it runs from x -110 to 190.
        Box(Make("Floor", null, new Vector3(40f, -1f, 0f)), new Vector2(300f, 2f), Vector2.zero, false);
        // The two borders are bare markers at x -40 and 120, with no collider.
        Make("BorderLeft", null, new Vector3(-40f, 0f, 0f));
        Make("BorderRight", null, new Vector3(120f, 0f, 0f));

        // The camera starts at y 8, the height of CameraFollowPoints on the heroine, and at z -10.
        GameObject cam = Make("Main Camera", null, new Vector3(0f, 8f, -10f), typeof(Camera), typeof(cameraFollow));
        cam.tag = "MainCamera";
        cam.GetComponent<Camera>().orthographicSize = 10f;
        cam.AddComponent<Rigidbody2D>().gravityScale = 0f;

        GameObject miyako = Character("DollMiyako", Vector3.zero, "player", 10f, typeof(miyakoCtrl));
        miyako.layer = 8;
        miyakoCtrl ctrl = miyako.GetComponent<miyakoCtrl>();
        // Both shields sit 5 above the heroine's feet, half her height of 10, and start inactive.
        // GameObject.Find skips them while they are off.
        ctrl.hanaShiled = Make("HanaShield", miyako.transform, new Vector3(0f, 5f, 0f));
        ctrl.koyoriShiled = Make("KoyoriShield", miyako.transform, new Vector3(0f, 5f, 0f));
        ctrl.hanaShiled.SetActive(false);
        ctrl.koyoriShiled.SetActive(false);
        Make("CameraFollowPoints", miyako.transform, new Vector3(0f, 8f, 0f));
        // These are passed as world positions but made while the heroine stands at x 0, so they
        // become local offsets of 4 and 7. As her children they mirror when her x scale flips, so
        // at scale -1 they sit 4 and 7 to her left.
        Make("PartyPointA", miyako.transform, new Vector3(4f, 0f, 0f));
        Make("PartyPointB", miyako.transform, new Vector3(7f, 0f, 0f));
        Make("MiyakoBar", null, Vector3.zero, typeof(SpriteRenderer));

        Transform canvas = Make("Canvas", null, Vector3.zero, typeof(RectTransform)).transform;
        Make("Text", Make("ImageHpText", canvas, Vector3.zero, typeof(RectTransform)).transform, Vector3.zero, typeof(RectTransform), typeof(Text));
        Make("ButtonCtrlPlaneOnOff", canvas, Vector3.zero, typeof(RectTransform), typeof(Image), typeof(Button));
        Transform panel = Make("PanelCtrls", canvas, Vector3.zero, typeof(RectTransform)).transform;
        GameObject stick = Make("XYAxis", panel, new Vector3(200f, 200f, 0f), typeof(RectTransform), typeof(Image), typeof(VirtualJoystick));
        Make("Knob", stick.transform, stick.transform.position, typeof(RectTransform), typeof(Image));
        foreach (string button in new[] { "ImageA", "ImageB", "ImageX", "ImageY", "ImageS1", "ImageS2", "ImageC1", "ImageC2" })
        {
            Make(button, panel, Vector3.zero, typeof(RectTransform), typeof(Image), typeof(VirtualButton));
        }
        foreach (string icon in new[] { "Skill1Icon", "Skill2Icon" })
        {
            Make("Text", Make(icon, canvas, Vector3.zero, typeof(RectTransform), typeof(Image)).transform, Vector3.zero, typeof(RectTransform), typeof(Text));
        }
        Make("scriptmanager", null, Vector3.zero, typeof(skillActionMgs));
        return miyako;
    }
}
