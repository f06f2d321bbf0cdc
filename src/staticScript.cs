/*
 * Holds the game's global state in static fields shared across scenes, plus the skill table, and
 * saves it to two files under Application.persistentDataPath. Key bindings go to a comma-separated
 * settings file through saveSettingFile and loadSettingFile. Progress goes to a save file in which
 * SaveFile writes each value between [name] and [/name] tags. LoadingFiles reads those values back
 * through getInt, getFloat, getString and getIntArray, which find a tag, take the text up to its
 * closing tag and parse it. Card counts are saved and restored by position in skillDbs, so
 * reordering that list changes which count each skill gets back.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;

public static class staticScript
{
    public static int missionlevel = 1;

    public static bool VirtualBandOpen = true;

    public static string loadSceneName = "OpenScene";

    public static float ScenePosition = 0;
    public static string KanonSceneRecode = "FrontHome";
    public static float KanonPositionRecode = 0;

    public static bool isFaceLeft = true;

    public static int communicatePower = 300;


    /// <summary>
    /// Eleven entries at first; LoadingFiles replaces it with however many values the save holds,
    /// and SaveFile writes every entry it has.
    /// </summary>
    public static int[] tutorialPara = new int[11];
    public static string partyMemberA = string.Empty;
    public static string partyMemberB = string.Empty;
    public static string partyMemberAPos = string.Empty;
    public static string partyMemberBPos = string.Empty;
    public static float cdA = 0;
    public static float cdB = 0;

    public static int SkillSelectedA = -1;
    public static int SkillSelectedB = -1;
    /// <summary>
    /// SaveFile writes these four arrays as exactly five values each, indices 0 to 4. If any of
    /// them is shorter, the save throws and returns false.
    /// </summary>
    public static int[] levels = new int[5];
    public static int[] favorability = { 80 , 80, 80, 80, 80 };
    public static int[] changeTime = new int[5];
    public static int[] favorRecode = { 4, 4, 4, 4, 4};

    /// <summary>
    /// Each of these five arrays is saved as exactly three values, indices 0 to 2.
    /// </summary>
    public static int[] ReputtationHinata = new int[3];
    public static int[] ReputtationHana = new int[3];
    public static int[] ReputtationAkari = new int[3];
    public static int[] ReputtationKoyori = new int[3];
    public static int[] ReputtationKanon = new int[3];

    public static int settingID = -1;
    /// <summary>
    /// Twelve binding names. loadSettingFile accepts a settings file only if it splits into this
    /// same count.
    /// </summary>
    public static string[] keySetting = { "A", "D", "W", "S", "Keypad8", "Keypad4", "Keypad2", "Keypad6", "E", "Keypad7", "Q", "Keypad9" };

    /// <summary>
    /// Four slots, written by fixed index in SaveFile, as is questReward. Every slot starts at -1.
    /// </summary>
    public static int[] questList =new int[4]{ -1, -1, -1, -1 };
    public static int[] questReward = new int[4];
    public static string[] questString = new string[]
    {
        "-大学に行く-\n大学に辿り着く",

        "-スーパーへの買い物-\nスーパーに辿り着く",

        "-コンビニへの買い物-\nコンビニに辿り着く",

        "-ひなたと一緒に公園前に行く-\nひなたがパーティーメンバーに入る状態で公園前に行く",
        "-ひなたと一緒にスーパーに行く-\nひなたがパーティーメンバーに入る状態でスーパーに行く",
        "-ひなたと一緒にコンビニに行く-\nひなたがパーティーメンバーに入る状態でコンビニに行く",

        "-はなと一緒に公園前に行く-\nはながパーティーメンバーに入る状態で公園前に行く",
        "-はなと一緒にスーパーに行く-\nはながパーティーメンバーに入る状態でスーパーに行く",
        "-はなと一緒にコンビニに行く-\nはながパーティーメンバーに入る状態でコンビニに行く",

        "-あかりと一緒に公園前に行く-\nあかりがパーティーメンバーに入る状態で公園前に行く",
        "-あかりと一緒にスーパーに行く-\nあかりがパーティーメンバーに入る状態でスーパーに行く",
        "-あかりと一緒にコンビニに行く-\nあかりがパーティーメンバーに入る状態でコンビニに行く",

        "-こよりと一緒に公園前に行く-\nこよりがパーティーメンバーに入る状態で公園前に行く",
        "-こよりと一緒にスーパーに行く-\nこよりがパーティーメンバーに入る状態でスーパーに行く",
        "-こよりと一緒にコンビニに行く-\nこよりがパーティーメンバーに入る状態でコンビニに行く",

        "-かのんと一緒に公園前に行く-\nかのんがパーティーメンバーに入る状態で公園前に行く",
        "-かのんと一緒にスーパーに行く-\nかのんがパーティーメンバーに入る状態でスーパーに行く",
        "-かのんと一緒にコンビニに行く-\nかのんがパーティーメンバーに入る状態でコンビニに行く",

        "-お祭りに行ってみる-\n神社前のダンジョンをクリアする",

        "-自分の服を買おう-\nデパートのダンジョンをクリアする",

        "-町のイベントを見張る-\n市民センターのダンジョンをクリアする",

        "-ひなたとの買い物-\nひなたがパーティーメンバーに入る状態で商店街Bのダンジョンをクリアする",
        "-はなとの買い物-\nはながパーティーメンバーに入る状態で商店街Bのダンジョンをクリアする",
        "-あかりとの買い物-\nあかりがパーティーメンバーに入る状態で商店街Bのダンジョンをクリアする",
        "-こよりとの買い物-\nこよりがパーティーメンバーに入る状態で商店街Bのダンジョンをクリアする",
        "-かのんとの買い物-\nかのんがパーティーメンバーに入る状態で商店街Bのダンジョンをクリアする",

        "-ひなたとのお祭り-\nひなたがパーティーメンバーに入る状態で神社前のダンジョンをクリアする",
        "-はなとのお祭り-\nはながパーティーメンバーに入る状態で神社前のダンジョンをクリアする",
        "-あかりとのお祭り-\nあかりがパーティーメンバーに入る状態で神社前のダンジョンをクリアする",
        "-こよりとのお祭り-\nこよりがパーティーメンバーに入る状態で神社前のダンジョンをクリアする",
        "-かのんとのお祭り-\nかのんがパーティーメンバーに入る状態で神社前のダンジョンをクリアする",

        "-ひなたとの出掛け-\nひなたがパーティーメンバーに入る状態でデパートのダンジョンをクリアする",
        "-はなとの出掛け-\nはながパーティーメンバーに入る状態でデパートのダンジョンをクリアする",
        "-あかりとの出掛け-\nあかりがパーティーメンバーに入る状態でデパートのダンジョンをクリアする",
        "-こよりとの出掛け-\nこよりがパーティーメンバーに入る状態でデパートのダンジョンをクリアする",
        "-かのんとの出掛け-\nかのんがパーティーメンバーに入る状態でデパートのダンジョンをクリアする",

        "-ひなたとの出掛け-\nひなたがパーティーメンバーに入る状態で市民センターのダンジョンをクリアする",
        "-はなとの出掛け-\nはながパーティーメンバーに入る状態で市民センターのダンジョンをクリアする",
        "-あかりとの出掛け-\nあかりがパーティーメンバーに入る状態で市民センターのダンジョンをクリアする",
        "-こよりとの出掛け-\nこよりがパーティーメンバーに入る状態で市民センターのダンジョンをクリアする",
        "-かのんとの出掛け-\nかのんがパーティーメンバーに入る状態で市民センターのダンジョンをクリアする",
    };

    /// <summary>
    /// Thirteen counts, saved with string.Join, so unlike the fixed-index arrays any length
    /// survives a save and load.
    /// </summary>
    public static int[] itemsBelongings = new int[13] { 1, 1, 1, 1, 1, 99, 99, 99, 99, 99, 7, 3, 1 };

    //技リストDataBase
    //設定方法:スキル名と画像名と、開放のリクエストと、スキルの説明と、初期開放状態と、クールダウン
    public static List<skillItems> skillDbs = new List<skillItems>()
    {
        new skillItems("天使のバッシュ", "わたてんアイコム01", 30, "[ひなた]\nひなたの前の人の注意力を下げる、効果の範囲が狭い", true, 1),
        new skillItems("ひなたシールド", "わたてんアイコム02", 30, "[ひなた]\nひなたに触った人が無力化になる、効果は一回だけ、ボス(?)には無効",true, 1),
        new skillItems("みゃーね頑張ろう", "わたてんアイコム03", 20, "[ひなた]\nすぐにホラーから回復する", true, 1),
        new skillItems("天使のキャノン", "わたてんアイコム04", 100, "[ひなた]\nひなたの前にすべての人の注意力を下げる", true, 1, new skillActionClass().HinataCannon),
        new skillItems("みゃーねきょうかきかん", "わたてんアイコム05", 250, "[ひなた]\n強制帰宅の精神ダメージが受けられるとき、自動的に発動する、すぐにコミュ力0の状態で立ち上げて3秒の無敵を付ける。", true, 1),

        new skillItems("テレポート", "わたてんアイコム11", 30, "[はな]\nなぞの力でみやこを前にテレポートする", true, 1),
        new skillItems("はなシールド", "わたてんアイコム12", 100, "[はな]\nみやこはダメージを受けてもコミュ力が失われない、効果が一回だけ", true, 1),
        new skillItems("天使の弓矢", "わたてんアイコム13", 20, "[はな]\nはなの前に矢を降り注いで人の注意力を下げる",true, 2),
        new skillItems("天使のえがお", "わたてんアイコム14", 70, "[はな]\nはなのまわりにいる人の注意力を下げる", true, 1),
        new skillItems("ツウホウ", "わたてんアイコム15", 150, "[はな]\nこどもの味方を召喚して、すべての人の注意力を下げる", true, 2.5f),

        new skillItems("めろめろ", "わたてんアイコム06", 70, "[あかり]\n3秒間あかりのまわりにいる人の注意力を下げる", true, 1),
        new skillItems("天使のうたごえ", "わたてんアイコム07", 30, "[あかり]\nあかりを中心に大きな範囲の人を反転する", true, 1),
        new skillItems("天使の触り", "わたてんアイコム08", 100, "[あかり]\nあかりの前に短い距離、あかりを背を向けた人からコミュ力を取るし、その人を無力化する、すでに無力化した人に効果ない、ボス(?)有効", true, 1),
        new skillItems("私は一番かわいい", "わたてんアイコム09", 250, "[あかり]\nあかりを中心に大きな範囲の人3秒間行動不能し、あかりを注目する", true, 1),
        new skillItems("あたしかわいい宣言", "わたてんアイコム10", 250, "[あかり]\nあかりは人を触ったときに少しコミュ力を取るし、まれに無力化になる、一回使うと効果がマップチェンジまで続く", false, 1),

        new skillItems("交代", "わたてんアイコム16", 30, "[こより]\nみやことこよりの位置を入れ替える", true, 1),
        new skillItems("頼らない声", "わたてんアイコム17", 45, "[こより]\nこよりを中心に一定的な範囲の人の注意力を下げる", true, 1),
        new skillItems("天使のしのぶ", "わたてんアイコム18", 10, "[こより]\n隠して他人の視線を無効になる、持続期間はランダムの1-7秒のあいだ、効果が終了してから2秒後までスキルは使えないようになる", true, 1),
        new skillItems("話しかける", "わたてんアイコム19", 45, "[こより]\nこよりの周りの人を反転する", true, 1),
        new skillItems("わたしに任せなさい", "わたてんアイコム20", 10, "[こより]\n次のスキルはカードを消費しないようになる", false, 1),

        new skillItems("天使のサポート", "わたてんアイコム21", 70, "[かのん]\nほかのパートナーが選んだスキルカード+1、カードはゼロの時には+2になる", true, 1),
        new skillItems("天使の守り", "わたてんアイコム22", 150, "[かのん]\nみやこがいる位置に他人の視線から守る結界を設置する、効果は5秒間に続く、みやこはその中にいると無敵になる、町人たちが入るの場合は注意力が下がる量が二倍になる", true, 3f),
        new skillItems("もどる", "わたてんアイコム23", 50, "[かのん]\n即座に家の前に戻る", true, 1),
        new skillItems("ワープ", "わたてんアイコム24", 50, "[かのん]\nスキルのもどるを使う場所にワープする、もどるスキルは使うことはないとき、家の前にワープする",true, 1),
        new skillItems("天使の祝い", "わたてんアイコム25", 100, "[かのん]\n少しコミュ力をもらう", false, 1)
    };

    /// <summary>
    /// Returns 100 multiplied by 1.2 once for each level above 1, truncated to int. For nowLevel 1
    /// or less the loop never runs and the result is 100. For 2 it is 120; for 3 it is about 144,
    /// and the cast drops any fraction left by float rounding.
    /// </summary>
    public static int getFavorabilityLevelUp(int nowLevel)
    {
        float a = 100f;
        for (int i = 0; i < nowLevel - 1; i++)
        {
            a *= 1.2f;
        }
        return (int)a;
    }

    /// <summary>
    /// Joins keySetting with commas in array order and writes it as UTF-8, replacing any earlier
    /// file. Any write exception is swallowed and reported as false.
    /// </summary>
    public static bool saveSettingFile()
    {
        string indat = keySetting[0];
        for(int i = 1; i < keySetting.Length; i++)
        {
            indat += "," + keySetting[i];
        }
        try
        {
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "watateSetting.ini"), indat, Encoding.UTF8);
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns false and leaves keySetting untouched when the file is absent or holds a different
    /// number of entries, so a partial file never mixes with the current bindings. ReadAllText is
    /// outside any try, so a read error reaches the caller.
    /// </summary>
    public static bool loadSettingFile()
    {
        if(! File.Exists(Path.Combine(Application.persistentDataPath, "watateSetting.ini")))
        {
            return false;
        }

        string[] txtin = File.ReadAllText(Path.Combine(Application.persistentDataPath, "watateSetting.ini"), Encoding.UTF8).Split(',');

        if(txtin.Length != keySetting.Length)
        {
            return false;
        }

        for (int i = 0; i < keySetting.Length; i++)
        {
            try
            {
                keySetting[i] = txtin[i];
            }
            catch
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Reads the whole save and overwrites the static fields in the listed order. A missing file
    /// makes ReadAllText throw before any field changes, and the method returns false. The getters
    /// catch their own parse errors, so a malformed value becomes 0, an empty string or null
    /// instead of stopping the load. An array whose tag is absent becomes null, and a later
    /// SaveFile that indexes that array then fails and returns false.
    /// </summary>
    public static bool LoadingFiles()
    {
        /* 使い方: [variable]値[/variable]で値を書き込む。
         */

        try
        {
            string txtboth = File.ReadAllText(Path.Combine(Application.persistentDataPath, "watate.save"));

            staticScript.communicatePower = getInt(txtboth, "communicatePower");
            staticScript.levels = getIntArray(txtboth, "levels");
            staticScript.favorability = getIntArray(txtboth, "favorability");
            staticScript.changeTime = getIntArray(txtboth, "changeTime");
            staticScript.favorRecode = getIntArray(txtboth, "favorRecode");
            staticScript.ReputtationHinata = getIntArray(txtboth, "ReputtationHinata");
            staticScript.ReputtationHana = getIntArray(txtboth, "ReputtationHana");
            staticScript.ReputtationAkari = getIntArray(txtboth, "ReputtationAkari");
            staticScript.ReputtationKoyori = getIntArray(txtboth, "ReputtationKoyori");
            staticScript.ReputtationKanon = getIntArray(txtboth, "ReputtationKanon");
            staticScript.questList = getIntArray(txtboth, "questList");
            staticScript.questReward = getIntArray(txtboth, "questReward");
            staticScript.itemsBelongings = getIntArray(txtboth, "itemsBelongings");
            staticScript.KanonSceneRecode = getString(txtboth, "KanonSceneRecode");
            staticScript.KanonPositionRecode = getFloat(txtboth, "KanonPositionRecode");
            staticScript.tutorialPara = getIntArray(txtboth, "tutorialPara");

            // Card counts are matched to skillDbs by position. A missing cards tag (null) or a
            // short list leaves the affected skills at 0, because each failed index is caught per
            // skill.
            int[] nums = getIntArray(txtboth, "cards");
            for (int i = 0; i < skillDbs.Count; i++)
            {
                try
                {
                    skillDbs[i].number = nums[i];
                }
                catch
                {
                    skillDbs[i].number = 0;
                }
            }
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Uses the same tag lookup as getString but parses with float.Parse. Returns 0 when the
    /// opening tag is absent, the closing tag is missing or the text does not parse.
    /// </summary>
    private static float getFloat(string org, string search)
    {
        int startNum = org.IndexOf("[" + search + "]");
        if (startNum < 0)
        {
            return 0;
        }

        try
        {
            // The value starts search.Length + 2 characters after the opening tag's index,
            // skipping both brackets and the name. For "[levels]1,2[/levels]" that is 0 + 6 + 2 =
            // 8, and the closing tag at 11 gives Substring(8, 3) = "1,2". A missing closing tag
            // makes IndexOf return -1, giving a negative length and an exception that is caught
            // below.
            return float.Parse(org.Substring(startNum + search.Length + 2, org.IndexOf("[/" + search + "]") - (startNum + search.Length + 2)));
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns the raw text between the first [search] and the first [/search] in the whole text,
    /// or string.Empty when either tag is missing.
    /// </summary>
    private static string getString(string org, string search)
    {
        int startNum = org.IndexOf("[" + search + "]");
        if (startNum < 0)
        {
            return string.Empty;
        }

        try
        {
            return org.Substring(startNum + search.Length + 2, org.IndexOf("[/" + search + "]") - (startNum + search.Length + 2));
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// The integer form of the same lookup. A missing tag or text that int.Parse rejects both
    /// return 0, so a stored 0 looks the same as a failure.
    /// </summary>
    private static int getInt(string org, string search)
    {
        int startNum = org.IndexOf("[" + search + "]");
        if (startNum < 0)
        {
            return 0;
        }

        try
        {
            return int.Parse(org.Substring(startNum + search.Length + 2, org.IndexOf("[/" + search + "]") - (startNum + search.Length + 2)));
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns null when the opening tag is absent or the slice fails. A single element that does
    /// not parse becomes 0 and the rest of the array is kept. A trailing comma, as SaveFile writes
    /// for cards, adds one empty element, which becomes 0.
    /// </summary>
    private static int[] getIntArray(string org, string search)
    {
        int startNum = org.IndexOf("[" + search + "]");
        if (startNum < 0)
        {
            return null;
        }

        try
        {
            string[] str = org.Substring(startNum + search.Length + 2, org.IndexOf("[/" + search + "]") - (startNum + search.Length + 2)).Split(',');
            int[] re = new int[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                try
                {
                    re[i] = int.Parse(str[i]);
                }
                catch
                {
                    re[i] = 0;
                }
            }
            return re;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Builds the whole save text in memory and writes it only at the end, so an exception while
    /// building leaves the previous file in place and returns false. LoadingFiles finds each value
    /// by tag search, not by line, so field order and line breaks do not matter when reading.
    /// </summary>
    public static bool SaveFile()
    {
        try
        {
            string indat = string.Empty;

            indat += "[communicatePower]" + staticScript.communicatePower + "[/communicatePower]" + System.Environment.NewLine;
            // Fixed indices: an array shorter than five throws and the save fails, and entries
            // past index 4 are not written.
            indat += "[levels]" + staticScript.levels[0] + "," + staticScript.levels[1] + "," + staticScript.levels[2] + "," + staticScript.levels[3] + "," + staticScript.levels[4] + "[/levels]" + System.Environment.NewLine;
            indat += "[favorability]" + staticScript.favorability[0] + "," + staticScript.favorability[1] + "," + staticScript.favorability[2] + "," + staticScript.favorability[3] + "," + staticScript.favorability[4] + "[/favorability]" + System.Environment.NewLine;
            indat += "[changeTime]" + staticScript.changeTime[0] + "," + staticScript.changeTime[1] + "," + staticScript.changeTime[2] + "," + staticScript.changeTime[3] + "," + staticScript.changeTime[4] + "[/changeTime]" + System.Environment.NewLine;
            indat += "[favorRecode]" + staticScript.favorRecode[0] + "," + staticScript.favorRecode[1] + "," + staticScript.favorRecode[2] + "," + staticScript.favorRecode[3] + "," + staticScript.favorRecode[4] + "[/favorRecode]" + System.Environment.NewLine;
            indat += "[ReputtationHinata]" + staticScript.ReputtationHinata[0] + "," + staticScript.ReputtationHinata[1] + "," + staticScript.ReputtationHinata[2] + "[/ReputtationHinata]" + System.Environment.NewLine;
            indat += "[ReputtationHana]" + staticScript.ReputtationHana[0] + "," + staticScript.ReputtationHana[1] + "," + staticScript.ReputtationHana[2] + "[/ReputtationHana]" + System.Environment.NewLine;
            indat += "[ReputtationAkari]" + staticScript.ReputtationAkari[0] + "," + staticScript.ReputtationAkari[1] + "," + staticScript.ReputtationAkari[2] + "[/ReputtationAkari]" + System.Environment.NewLine;
            indat += "[ReputtationKoyori]" + staticScript.ReputtationKoyori[0] + "," + staticScript.ReputtationKoyori[1] + "," + staticScript.ReputtationKoyori[2] + "[/ReputtationKoyori]" + System.Environment.NewLine;
            indat += "[ReputtationKanon]" + staticScript.ReputtationKanon[0] + "," + staticScript.ReputtationKanon[1] + "," + staticScript.ReputtationKanon[2] + "[/ReputtationKanon]" + System.Environment.NewLine;
            indat += "[questList]" + staticScript.questList[0] + "," + staticScript.questList[1] + "," + staticScript.questList[2] + "," + staticScript.questList[3] + "[/questList]" + System.Environment.NewLine;
            indat += "[questReward]" + staticScript.questReward[0] + "," + staticScript.questReward[1] + "," + staticScript.questReward[2] + "," + staticScript.questReward[3] + "[/questReward]" + System.Environment.NewLine;
            indat += "[itemsBelongings]" + string.Join(",", staticScript.itemsBelongings) + "[/itemsBelongings]" + System.Environment.NewLine;
            indat += "[KanonSceneRecode]" + staticScript.KanonSceneRecode + "[/KanonSceneRecode]" + System.Environment.NewLine;
            indat += "[KanonPositionRecode]" + staticScript.KanonPositionRecode + "[/KanonPositionRecode]" + System.Environment.NewLine;
            // Each value is prefixed with a comma, and the first character is then dropped. An
            // empty array makes Substring(1) throw, so the save returns false. No newline follows
            // this closing tag, so [cards] starts on the same line.
            indat += "[tutorialPara]";
            string wrtstr = string.Empty;
            foreach (int n in staticScript.tutorialPara)
            {
                wrtstr+=(","+n);
            }
            indat += wrtstr.Substring(1);
            indat += "[/tutorialPara]";
            indat += "[cards]";
            foreach (skillItems skill in skillDbs)
            {
                // Every count is followed by a comma, including the last, in skillDbs order.
                indat += skill.number + ",";
            }
            indat += "[/cards]" + System.Environment.NewLine;

            // Written with WriteAllText's default encoding, unlike the UTF-8 settings file.
            // LoadingFiles also reads it without naming an encoding.
            File.WriteAllText(Path.Combine(Application.persistentDataPath,"watate.save"), indat);
        }
        catch
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// One skill entry. Both constructors set the same fields, and number, the card count, starts at 3
/// until LoadingFiles overwrites it.
/// </summary>
public class skillItems
{
    public string names = string.Empty;
    public string iconPic = string.Empty;
    public string explention = string.Empty;
    public int openRequest = 10;
    public bool isOpen;
    public Action<GameObject> SA;
    public int number = 3;
    public float cd = 5;
    public skillItems(string names, string iconPic, int openRequest, string explention,bool isOpen, float cd)
    {
        this.names = names;
        this.iconPic = iconPic;
        this.openRequest = openRequest;
        this.explention = explention;
        this.isOpen = isOpen;
        this.cd = cd;
        // Without an action argument, the skill gets a fresh skillActionClass's defaultSkill,
        // which only writes a log line.
        this.SA = new skillActionClass().defaultSkill;
    }

    public skillItems(string names, string iconPic, int openRequest, string explention, bool isOpen, float cd,Action<GameObject> SA)
    {
        this.names = names;
        this.iconPic = iconPic;
        this.openRequest = openRequest;
        this.explention = explention;
        this.isOpen = isOpen;
        this.cd = cd;
        this.SA = SA;
    }
}

public class skillActionClass
{
    public void defaultSkill(GameObject go)
    {
        Debug.Log("isDefault");
    }

    public void HinataCannon(GameObject go)
    {

    }
}
