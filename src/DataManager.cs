/*
 * Wraps PlayerPrefs as the game's persistent store for coins, high score, ball lists, music and ad
 * flags, share and invite data, achievements and cached promotional apps. Most setters call
 * PlayerPrefs.Save at once, so each value is written to disk immediately. Dates are kept as
 * file-time numbers in strings. Ball lists are hyphen-joined names in one string, which the
 * contain, add and remove methods split on '-'. Missing keys fall back to per-getter defaults.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using System;

public class DataManager
{
    public const string MUSIC_KEY = "MUSIC_KEY";
    const string LAST_INVITE = "LAST_INVITE";
    const string INVITE_COUNT = "INVITE_COUNT";
    const string LAST_SHARE = "LAST_SHARE";
    const string SHARE_COUNT = "SHARE_COUNT";
    const string LAST_DAILY_BONUS = "LAST_DAILY_BONUS";
    const string CACHED_ADS = "CACHED_ADS";
    const string OFF_MUSIC = "OFF_MUSIC";
    const string HIGH_SCORE = "ENDLESS_HIGH_SCORE";
    const string CURRENT_BALL = "CURRENT_BALL";
    const string MY_BALL = "MY_BALL";
    const string COIN = "COIN";

    public static int InviteCount
    {
        get
        {
            return PlayerPrefs.GetInt(INVITE_COUNT, 0);
        }
        set
        {
            PlayerPrefs.SetInt(INVITE_COUNT, value);
            PlayerPrefs.Save();
        }
    }

    public static DateTime LastInvite
    {
        get
        {
            // A missing key yields the current time; a stored value that is not a number makes
            // long.Parse throw.
            return DateTime.FromFileTime(long.Parse(PlayerPrefs.GetString(LAST_INVITE, DateTime.Now.ToFileTime () + string.Empty)));
        }
        set
        {
            PlayerPrefs.SetString(LAST_INVITE, value.ToFileTime() + string.Empty);
            PlayerPrefs.Save();
        }
    }

    public static int SharedCount
    {

        get
        {
            return PlayerPrefs.GetInt(SHARE_COUNT, 0);
        }
        set
        {
            PlayerPrefs.SetInt(SHARE_COUNT, value);
            PlayerPrefs.Save();
        }
        
    }

    public static DateTime LastShare
    {
        get
        {
            return DateTime.FromFileTime(long.Parse(PlayerPrefs.GetString(LAST_SHARE, DateTime.Now.ToFileTime() + string.Empty)));
        }
        set
        {
            PlayerPrefs.SetString(LAST_SHARE, value.ToFileTime() + string.Empty);
            PlayerPrefs.Save();
        }
    }



    public static DateTime lastBonus
    {
        get
        {
            // Unlike LastInvite and LastShare, a missing key defaults to one day before now, so a
            // new player reads as having last claimed a day ago.
            return DateTime.FromFileTime(long.Parse(PlayerPrefs.GetString(LAST_DAILY_BONUS, DateTime.Now.AddDays(-1).ToFileTime() + string.Empty)));
        }
        set
        {
            PlayerPrefs.SetString(LAST_DAILY_BONUS, value.ToFileTime() + string.Empty);
            PlayerPrefs.Save();
        }
    }


    /// <summary>
    /// The achievement id itself is the PlayerPrefs key, so it must not clash with the other keys
    /// here; progress is stored under id + "_PROGRESS".
    /// </summary>
    public static void AchievementCount(string id, int num)
    {
        PlayerPrefs.SetInt(id, num);
        PlayerPrefs.Save();

    }

    public static void AchievementCountPlus(string id, int num)
    {
       
        // For example, a stored 3 plus num 2 stores 5; a missing key counts as 0.
        PlayerPrefs.SetInt(id, AchievementCount(id) +num);
        PlayerPrefs.Save();
    }

    public static int AchievementCount(string id)
    {
        return PlayerPrefs.GetInt(id,0 );
    }
    public static void AchievementProgess(string id, int num) {
        PlayerPrefs.SetInt(id + "_PROGRESS", num);
        PlayerPrefs.Save();

    }

    public static int AchievementProgess(string id)
    {
        return PlayerPrefs.GetInt(id + "_PROGRESS",0 );
    }

    public static void SetMusic(bool isOn)
    {
        PlayerPrefs.SetInt(MUSIC_KEY,isOn ? 1 :0);
        PlayerPrefs.Save();

    }
    public static bool GetMusic()
    {
        // A missing key counts as on.
        return PlayerPrefs.GetInt(MUSIC_KEY, 1) == 1;
    }

	public static void SetCachedAds (string json) {
        PlayerPrefs.SetString(CACHED_ADS, json);
        PlayerPrefs.Save();
	}

	public static List<AppInfo> GetCachedAds () {
        if (!PlayerPrefs.HasKey(CACHED_ADS)) {
            return new List<AppInfo>();
        }

        var jsonString = PlayerPrefs.GetString(CACHED_ADS);
        var json = JSON.Parse(jsonString);

        // Expects the stored JSON to hold an array at _embedded.apps. Each entry's zorder and gold
        // must be integer text, or int.Parse throws.
        var jsonArr = json["_embedded"]["apps"].AsArray;
        
        var ads = new List<AppInfo>();
        for(int i = 0; i< jsonArr.Count; i++) {
            var app = new AppInfo {
                Id = jsonArr[i]["id"],
                AppId = jsonArr[i]["appId"],
                PackageName = jsonArr[i]["packageName"],
                Description = jsonArr[i]["description"],
                IconURL = jsonArr[i]["icon"],
                Name = jsonArr[i]["name"],
                URL = jsonArr[i]["url"],
                Display_App = jsonArr[i]["displayApp"],
                zOrder = int.Parse(jsonArr[i]["zorder"]),
                Gold = int.Parse( jsonArr[i]["gold"]),
            };

            ads.Add(app);
        }

        return ads;
	}

	public static AppInstallSate GetAppState (string PackageName) {
		// A package that was never recorded reads as state 0 of AppInstallSate.
		return (AppInstallSate) PlayerPrefs.GetInt ("DOWNLOAD_" + PackageName, 0);
	}

	public static void SetAppState (string PackageName, AppInstallSate state) {
		PlayerPrefs.SetInt ("DOWNLOAD_" + PackageName, (int)state);
        PlayerPrefs.Save();
    }



	public static void setKey (string key, bool value) {
		PlayerPrefs.SetInt (key, value ? 1 : 0);
        PlayerPrefs.Save();
    }

	public static bool isKey (string key) {
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	public static bool ISRemoveAds(){
		// The remove-ads flag lives under the CURRENT_VERSION key, stored as 1 or 0.
		return PlayerPrefs.GetInt ("CURRENT_VERSION", 0) == 1;
	}
	public static void SetRemoveAds(bool value){
		PlayerPrefs.SetInt ("CURRENT_VERSION", value ? 1 : 0);
	}

    internal static int GetHightScore()
    {
        return PlayerPrefs.GetInt(HIGH_SCORE, 0);
    }

    public static string GetCurrentBall()
    {
        // ball8 is the default both here and in GetMyBall, so a fresh install treats it as both
        // current and in the owned list.
        return PlayerPrefs.GetString(CURRENT_BALL, "ball8");
    }

    public static bool NewBallContain(string value) {
        // Matches whole names only: with "ball3-ball5", ball5 is found but ball is not.
        string[] balls = GetNewBall().Split('-');
        foreach (string item in balls) {
            if (item.Equals(value))
            {
                return true;
            }

        }
        return false;
    }

    public static void SetCurrentBall(string value)
    {
        PlayerPrefs.SetString(CURRENT_BALL, value);
        PlayerPrefs.Save();
    }

    public static bool ContainBall(string value) {
        string[] balls = GetMyBall().Split('-');
        foreach (string item in balls)
        {
            if (item.Equals(value)) {
                return true;
            }
        }
        return false;

    }

    /// <summary>
    /// Posts and stores unconditionally; no comparison with the stored score is made here.
    /// </summary>
    public static void SetHightScore(int value)
    {
        Context.PostHighScore(value, "YOUR_LEADERBOARD_ID");
        PlayerPrefs.SetInt(HIGH_SCORE, value);
        PlayerPrefs.Save();
   
    }

    public static string GetMyBall()
    {

        return PlayerPrefs.GetString(MY_BALL, "ball8");
    }

    internal static int GetCoin()
    {
        // A new player starts with 10 coins.
        return PlayerPrefs.GetInt(COIN, 10);
    }

    public static void SetCoin(int value) {
        PlayerPrefs.SetInt(COIN, value);
        PlayerPrefs.Save();
    }

    public static int PlusCoin()
    {
        int n = GetCoin();
        PlayerPrefs.SetInt(COIN, n + 1);
        PlayerPrefs.Save();
        return n + 1;
    }
    /// <summary>
    /// Returns the new total: 10 stored plus 5 stores and returns 15.
    /// </summary>
    public static int PlusCoin(int number)
    {
        int n = GetCoin();
        PlayerPrefs.SetInt(COIN, n + number);
        PlayerPrefs.Save();
        return n + number;
    }

    /// <summary>
    /// Adds the gold to the coins, then calls callback.
    /// </summary>
    public static void AddGolds(int gold, Action callback)
    {
        PlusCoin(gold);
        // Runs after the coins are saved, so a null callback throws after the gold has already
        // been added.
        callback();
    }

    public static bool Music()
    {
       // Reads OFF_MUSIC, a different key from the MUSIC_KEY that SetMusic and GetMusic use; a
       // missing key counts as 1.
       return  PlayerPrefs.GetInt(OFF_MUSIC, 1) == 1;
    }

    public static void MinusCoin(int coin)
    {
        int n = GetCoin();
        // There is no lower bound: 3 coins minus 5 stores -2.
        PlayerPrefs.SetInt(COIN, n - coin);
        PlayerPrefs.Save();
    }

    public static void AddNewBall(string value)
    {
        string[] balls = GetNewBall().Split('-');
        foreach (string item in balls)
        {
            if (item.Equals(value))
            {
                return;
            }

        }
        // Duplicates return early above, and the hyphen is skipped when the list is empty, so
        // adding ball3 then ball5 gives "ball3-ball5".
        string s = GetNewBall () + "-" + value;
        if (string.IsNullOrEmpty(GetNewBall())) {
            s = value;
        }
        PlayerPrefs.SetString("NEW_BALL", s);
        PlayerPrefs.Save();
    }

    public static void RemoveNewBall(string value)
    {
        string[] balls = GetNewBall().Split('-');
        // Clears the list and re-adds every other name through AddNewBall. Removing ball3 from
        // "ball3-ball5" leaves "ball5", and duplicates are dropped as well.
        SetNewBall(string.Empty);
        for (int i = 0; i < balls.Length; i++) {
            if (!balls[i].Equals(value)) {
                AddNewBall(balls[i]);
            }

        }
    }

    public static string GetNewBall()
    {

        return PlayerPrefs.GetString("NEW_BALL", string.Empty);
    }

    public static void SetNewBall(string value) {
        PlayerPrefs.SetString("NEW_BALL", value);
        PlayerPrefs.Save();
    }
}
