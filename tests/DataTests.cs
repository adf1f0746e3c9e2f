using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DataTests : EngineTest
{
    [Fact]
    public void SettingsAndCountersAreKept()
    {
        Assert.True(DataManager.GetMusic());
        DataManager.SetMusic(false);
        Assert.False(DataManager.GetMusic());

        var day = new DateTime(2026, 1, 2, 3, 4, 5);
        DataManager.InviteCount = 2;
        DataManager.LastInvite = day;
        DataManager.SharedCount = 3;
        DataManager.LastShare = day.AddDays(1);
        Assert.Equal(2, DataManager.InviteCount);
        Assert.Equal(day, DataManager.LastInvite);
        Assert.Equal(3, DataManager.SharedCount);
        Assert.Equal(day.AddDays(1), DataManager.LastShare);

        // With no bonus stored, lastBonus is expected to read as about 24 hours before now, within
        // a tenth of an hour either way.
        Assert.InRange(DateTime.Now - DataManager.lastBonus, TimeSpan.FromHours(23.9), TimeSpan.FromHours(24.1));
        DataManager.lastBonus = day;
        Assert.Equal(day, DataManager.lastBonus);

        // A count of 2 plus 3 gives 5, and the count stays 5 after progress is set to 40, so the
        // count and the progress are stored apart.
        DataManager.AchievementCount("first", 2);
        DataManager.AchievementCountPlus("first", 3);
        DataManager.AchievementProgess("first", 40);
        Assert.Equal(5, DataManager.AchievementCount("first"));
        Assert.Equal(40, DataManager.AchievementProgess("first"));

        // A key that was never set reads as false.
        Assert.False(DataManager.isKey("HoldJump"));
        DataManager.setKey("HoldJump", true);
        Assert.True(DataManager.isKey("HoldJump"));
        Assert.False(DataManager.ISRemoveAds());
        DataManager.SetRemoveAds(true);
        Assert.True(DataManager.ISRemoveAds());

        // An unknown package reads as NotInstall until a state is stored for it.
        Assert.Equal(AppInstallSate.NotInstall, DataManager.GetAppState("com.example.game"));
        DataManager.SetAppState("com.example.game", AppInstallSate.Removed);
        Assert.Equal(AppInstallSate.Removed, DataManager.GetAppState("com.example.game"));
    }

    [Fact]
    public void CoinsAndBallsAreCounted()
    {
        // Starting from 10, PlusCoin with no amount adds 1 (11) and then 5 (16). Taking 20 gives
        // -4, so the count may go below zero. AddGolds 50 then gives 46 and runs its callback.
        Assert.Equal(10, DataManager.GetCoin());
        Assert.Equal(11, DataManager.PlusCoin());
        Assert.Equal(16, DataManager.PlusCoin(5));
        DataManager.MinusCoin(20);
        Assert.Equal(-4, DataManager.GetCoin());
        bool called = false;
        DataManager.AddGolds(50, () => called = true);
        Assert.Equal(46, DataManager.GetCoin());
        Assert.True(called);

        Assert.Equal("ball8", DataManager.GetCurrentBall());
        DataManager.SetCurrentBall("ball3");
        Assert.Equal("ball3", DataManager.GetCurrentBall());
        // Adding ball3 twice keeps one entry, and the names come back joined by "-" in the order
        // they were added. Removing ball3 then leaves "ball5".
        DataManager.AddNewBall("ball3");
        DataManager.AddNewBall("ball5");
        DataManager.AddNewBall("ball3");
        Assert.Equal("ball3-ball5", DataManager.GetNewBall());
        DataManager.RemoveNewBall("ball3");
        Assert.Equal("ball5", DataManager.GetNewBall());
        Assert.True(DataManager.NewBallContain("ball5"));
        Assert.False(DataManager.NewBallContain("ball3"));
        // A name that is only the start of a ball's name, such as "ball", does not match.
        Assert.True(DataManager.ContainBall("ball8"));
        Assert.False(DataManager.ContainBall("ball"));
    }

    [Fact]
    public void EndlessHighScoreIsSavedAndReported()
    {
        // Signing in first matters, because the Social stub keeps a reported score only while
        // localUser is authenticated.
        Social.localUser.Authenticate(success => { });
        DataManager.SetHightScore(120);
        Assert.Equal(120, DataManager.GetHightScore());
        Assert.Equal(new long[] { 120 }, Social.scores["YOUR_LEADERBOARD_ID"]);
    }

    [Fact]
    public void LevelProgressIsKept()
    {
        Assert.Equal(1, GameData.Instance.CurrentUnlockLevel);
        // Unlocking only raises the level: 3 and then 2 leaves 3, which is also stored under the
        // "Level" key.
        GameData.Instance.UpdateLevelUnlock(3);
        GameData.Instance.UpdateLevelUnlock(2);
        Assert.Equal(3, GameData.Instance.CurrentUnlockLevel);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));

        GameData.Instance.SetLevelStar(2, 3);
        Assert.Equal(3, GameData.Instance.GetLevelStar(2));
        // The expected total is 100 + 5 = 105: levels 1 and 20 count, while the 1000 for level 21
        // is left out.
        GameData.Instance.SetLevelScore(1, 100);
        GameData.Instance.SetLevelScore(20, 5);
        GameData.Instance.SetLevelScore(21, 1000);
        Assert.Equal(100, GameData.Instance.GetLevelScore(1));
        Assert.Equal(105, GameData.Instance.GetTotalScore());
    }

    [Fact]
    public void LeaderboardSignsInFirstAndShowsNothingWhenRefused()
    {
        // With sign-in refused, the board must not open. The Social stub logs "Leaderboards:" when
        // it shows the board, so that text must not appear in the captured output.
        Social.localUser.refuse = true;
        Context.ShowLeaderBoard();
        Assert.DoesNotContain("Leaderboards:", output.ToString());

        Social.localUser.refuse = false;
        // Once sign-in succeeds, the same call signs in and then shows the board.
        Context.ShowLeaderBoard();
        Assert.True(Social.localUser.authenticated);
        Assert.Contains("Leaderboards:", output.ToString());
    }

    [Fact]
    public void LoadLevelShowsWaitingAndLoadsTheTrimmedScene()
    {
        bool built = false;
        // The scene builder for "Level" records that it ran, so built proves that the padded name
        // " Level " was trimmed before loading.
        SceneManager.scenes["Level"] = () => built = true;
        var box = Context.Waiting;
        Assert.False(box.gameObject.activeSelf);
        Context.LoadLevelAsyn(" Level ");
        Assert.True(box.gameObject.activeSelf);
        Assert.True(built);
        Assert.Equal("Level", SceneManager.loadedScene);

        // The rate is lowered first so that reading 60 afterwards shows that Init itself sets it.
        Application.targetFrameRate = -1;
        Context.Init();
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void CachedAdsGiveEveryField()
    {
        // With nothing cached, the result must be an empty collection, since Assert.Empty fails on
        // null.
        Assert.Empty(DataManager.GetCachedAds());
        // The JSON holds a single app under _embedded.apps. The expected values show the reader
        // turning the numeric id into the string "7" and the quoted gold into the number 30, while
        // zorder stays the number 2.
        DataManager.SetCachedAds("{\"_embedded\":{\"apps\":[{\"id\":7,\"appId\":\"a\",\"packageName\":\"p\",\"description\":\"d\","
            + "\"icon\":\"i\",\"name\":\"n\",\"url\":\"u\",\"displayApp\":\"x\",\"zorder\":2,\"gold\":\"30\"}]}}");
        var app = Assert.Single(DataManager.GetCachedAds());
        Assert.Equal(new object[] { "7", "a", "p", "d", "i", "n", "u", "x", 2, 30 },
            new object[] { app.Id, app.AppId, app.PackageName, app.Description, app.IconURL, app.Name, app.URL, app.Display_App, app.zOrder, app.Gold });
    }
}
