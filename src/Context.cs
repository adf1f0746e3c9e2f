/*
 * Static helpers for app-wide services: setting a 60 fps target frame rate, async scene loading
 * with an optional waiting box, and leaderboard display and score posting through Unity's Social
 * API.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using UnityEngine.SceneManagement;

public class Context
{
   	/// <summary>
   	/// Calls WaitingBox.Setup on every access rather than caching the result; Confirm below does
   	/// the same with ConfirmBox.
   	/// </summary>
   	public static WaitingBox Waiting{
		get{
			return WaitingBox.Setup();
		}
	}
    private static bool IsInit = false;
    public delegate void OnDeletegateObject(object obj = null);
    public delegate void OnDeletegateNone();
    public static ConfirmBox Confirm {
		get{
			return ConfirmBox.Setup();
		}
	}

	public static bool isEnableOnline { set; get; }

	public static bool isFacebook { set; get; }

	public static void Init() {
		Application.targetFrameRate = 60;
	}

	public static AsyncOperation LoadLevelAsyn(string scene, bool showLoading = true) {
		Debug.Log("LoadLevelAsyn " + scene);
		if (showLoading){
			Waiting.ShowWaiting();
		}
		// The name is trimmed so stray spaces do not break the scene lookup.
		return SceneManager.LoadSceneAsync(scene.Trim());
	}

    public static void ShowLeaderBoard() {

        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else {
            // Signs the user in first; if sign-in fails, nothing is shown.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success) {
                    Social.ShowLeaderboardUI();
                }
            });
            
        }


        
    }

    internal static void PostHighScore(int value, string leaderboardId)
    {
        // The result of the report is ignored.
        Social.ReportScore(value, leaderboardId, (bool success) => {
        
        });
        Debug.Log("post 2score");


    }
}
