/*
 * Tests staticScript's save file, its key-setting file and its favorability threshold formula.
 * Both files go to the per-test temporary folder set in GameTest.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Save and load of the game, key settings, favorability thresholds.
public class SaveTests : GameTest
{
    [Fact]
    public void SaveThenLoadBringsTheValuesBack()
    {
        // The folder is new, so there is nothing to load yet.
        Assert.False(staticScript.LoadingFiles());
        staticScript.communicatePower = 123;
        staticScript.levels = new[] { 1, 2, 3, 4, 5 };
        staticScript.questList = new[] { 1, -1, 5, -1 };
        staticScript.ReputtationKoyori = new[] { 2, 0, 1 };
        staticScript.KanonSceneRecode = "Park";
        staticScript.KanonPositionRecode = 12.5f;
        staticScript.tutorialPara[3] = 1;
        staticScript.skillDbs[7].number = 9;
        staticScript.itemsBelongings[12] = 5;
        Assert.True(staticScript.SaveFile());

        // Values are overwritten before loading, so each assert below shows a value brought back
        // by the file.
        staticScript.communicatePower = 0;
        staticScript.levels = new int[5];
        staticScript.questList = new[] { -1, -1, -1, -1 };
        staticScript.KanonSceneRecode = string.Empty;
        staticScript.skillDbs[7].number = 0;
        Assert.True(staticScript.LoadingFiles());
        Assert.Equal(123, staticScript.communicatePower);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, staticScript.levels);
        Assert.Equal(new[] { 1, -1, 5, -1 }, staticScript.questList);
        Assert.Equal(new[] { 2, 0, 1 }, staticScript.ReputtationKoyori);
        Assert.Equal("Park", staticScript.KanonSceneRecode);
        Assert.Equal(12.5f, staticScript.KanonPositionRecode);
        Assert.Equal(1, staticScript.tutorialPara[3]);
        Assert.Equal(11, staticScript.tutorialPara.Length);
        Assert.Equal(9, staticScript.skillDbs[7].number);
        // The whole array is compared, so entries the test did not set must come back as they were
        // when saved.
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 99, 99, 99, 99, 99, 7, 3, 5 }, staticScript.itemsBelongings);
    }

    [Fact]
    public void KeySettingsRoundTripAndAFileNotOfTwelvePartsIsRefused()
    {
        // Nothing is saved yet, so loading the settings fails.
        Assert.False(staticScript.loadSettingFile());
        staticScript.keySetting[0] = "J";
        Assert.True(staticScript.saveSettingFile());
        staticScript.keySetting[0] = "A";
        Assert.True(staticScript.loadSettingFile());
        Assert.Equal("J", staticScript.keySetting[0]);
        Assert.Equal("Keypad9", staticScript.keySetting[11]);

        // The trailing comma gives thirteen comma-separated parts, one more than twelve. The file
        // is refused and keySetting[0] keeps J.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "watateSetting.ini"), "K,D,W,S,Keypad8,Keypad4,Keypad2,Keypad6,E,Keypad7,Q,Keypad9,");
        Assert.False(staticScript.loadSettingFile());
        Assert.Equal("J", staticScript.keySetting[0]);
    }

    [Fact]
    public void FavorabilityThresholdsGrowByAFifthPerLevel()
    {
        // Levels 0 and 1 give 100. Each later level multiplies by 1.2: 100 × 1.2 = 120, 120 × 1.2
        // = 144.
        Assert.Equal(100, staticScript.getFavorabilityLevelUp(0));
        Assert.Equal(100, staticScript.getFavorabilityLevelUp(1));
        Assert.Equal(120, staticScript.getFavorabilityLevelUp(2));
        Assert.Equal(144, staticScript.getFavorabilityLevelUp(3));
    }
}
