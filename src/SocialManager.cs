/*
 * Signs the player into Google Play Games and wraps leaderboards, achievements and store or
 * social-page links. Initialize activates the Play Games platform so the generic Social calls go
 * through it; on iPhone it logs in at once, while elsewhere the game must call Login. Login
 * broadcasts ON_LOGIN through Messenger on success. The leaderboard and achievement calls check
 * authentication first, logging an error and doing nothing when the player is not signed in.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Asset holding an achievement's store IDs; ID always returns the Play Store one.
/// </summary>
[CreateAssetMenu(fileName = "", menuName = "Data/AchievementData")]
public class AchievementData : ScriptableObject
{
    public string name = string.Empty;
    public string appstoreID = string.Empty;
    public string playstoreID = string.Empty;

    public string ID
    {
        get
        {
            return playstoreID;
        }
    }
}
/// <summary>
/// Same layout for a leaderboard, and ID again returns the Play Store ID.
/// </summary>
[CreateAssetMenu(fileName = "", menuName = "Data/LeaderboardData")]
public class LeaderboardData : ScriptableObject
{
    public string name = string.Empty;
    public string appstoreID = string.Empty;
    public string playstoreID = string.Empty;

    public string ID
    {
        get
        {
            return playstoreID;
        }
    }
}
public class SocialManager : MonoBehaviour
{
    /// <summary>
    /// Event names broadcast through Messenger after login and logout, for listeners elsewhere in
    /// the game.
    /// </summary>
    public const string ON_LOGIN = "OnLogin";
    public const string ON_LOGOUT = "OnLogout";

    public string appstoreId = string.Empty;
    public string appFlyerKey = string.Empty;
    public string flurryiOSKey = string.Empty;
    public string flurryAndroidKey = string.Empty;

    public string facebookLink = string.Empty;
    public string weiboLink = string.Empty;
    public string instagramLink = string.Empty;
    public string appstoreLink = string.Empty;
    public string playstoreLink = string.Empty;

    public LeaderboardData[] leaderboardDatas;
    public AchievementData[] achievementDatas;

    PlayGamesClientConfiguration playGameConfig;

    void Start()
    {
        this.Initialize();
    }

    public void Initialize()
    {
        playGameConfig =
            new PlayGamesClientConfiguration.Builder().Build();

        PlayGamesPlatform.InitializeInstance(playGameConfig);
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate makes Play Games the active Social platform, so it has to run before the
        // Social.localUser calls in this class.
        PlayGamesPlatform.Activate();

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // IOS는 자동로그인
            this.Login();
        }
    }

    static System.Action<bool> onLoginSucceed;
    static System.Action<bool> onLoginFailed;

    /// <summary>
    /// Authentication is asynchronous and both callbacks may be null; on success ON_LOGIN is
    /// broadcast before the succeed callback, so listeners see the login first.
    /// </summary>
    public void Login(System.Action succeed = null, System.Action failed = null)
    {
        Debug.Log("[SocialManager] Try to authenticate.");

        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("[SocialManager] Authentication succeed.");
                Debug.Log("[SocialManager] user id : " + Social.localUser.id);
                Debug.Log("[SocialManager] username : " + Social.localUser.userName);
                Messenger.Broadcast(ON_LOGIN);

                if (succeed != null)
                {
                    succeed.Invoke();
                }
            }
            else
            {
                Debug.LogError("[SocialManager] Authentication failed.");

                if (failed != null)
                {
                    failed();
                }
            }
        });
    }
    /// <summary>
    /// Signs out and broadcasts ON_LOGOUT without waiting for any result.
    /// </summary>
    public void Logout()
    {
        PlayGamesPlatform.Instance.SignOut();
        Messenger.Broadcast(ON_LOGOUT);
    }

    public void OpenStore()
    {
        Application.OpenURL(this.playstoreLink);
    }

    public string StoreLink
    {
        get
        {
            return this.playstoreLink;
        }
    }

    /// <summary>
    /// Opens the store page and always reports true.
    /// </summary>
    public bool RequestReview()
    {
        this.OpenStore();
        return true;
    }

    public void OpenFaceBook()
    {
        Application.OpenURL(this.facebookLink);
    }

    public void OpenWeibo()
    {
        Application.OpenURL(this.weiboLink);
    }

    public void OpenInstaGram()
    {
        Application.OpenURL(this.instagramLink);
    }
    #region leaderboard
    /// <summary>
    /// Uses the first configured leaderboard, so leaderboardDatas must hold at least one entry; the
    /// ReportScore overload below has the same rule.
    /// </summary>
    public void ShowLeaderboard()
    {
        this.ShowLeaderboard(leaderboardDatas[0].ID);
    }

    public void ShowLeaderboard(string id)
    {
        if (!Social.localUser.authenticated)
        {
            Debug.LogError("[SocialManager] Failed to show leaderboard. not authenticated.");
            return;
        }
        PlayGamesPlatform.Instance.ShowLeaderboardUI(id);
    }

    public void ReportScore(int score)
    {
        ReportScore(leaderboardDatas[0].ID, score);
    }
    public void ReportScore(string id, int score)
    {
        if (!Social.localUser.authenticated)
        {
            Debug.LogError("[SocialManager] Failed to report score. not authenticated.");
            return;
        }
        Debug.Log("[SocialManager] Report bestscore to : " + id);

        // The result arrives asynchronously and is only logged, so callers get no success signal.
        Social.ReportScore(score, id, (bool success) =>
        {
            if (success)
            {
                Debug.Log("[SocialManager] Report hiscore succeed.");
            }
            else
            {
                Debug.LogError("[SocialManager] Report hiscore failed.");
            }
        });
    }
    #endregion
    #region achievemnet
    public void ShowAchievements()
    {
        if (!Social.localUser.authenticated)
        {
            Debug.LogError("[SocialManager] Failed to show achievements. not authenticated.");
            return;
        }
        Debug.Log("[SocialManager] Show Achievements.");
        Social.ShowAchievementsUI();
    }

    public void UnlockAchievements()
    {
        if (!Social.localUser.authenticated)
        {
            Debug.LogError("[SocialManager] Failed to unlock achievements. not authenticated.");
            return;
        }

        // Progress of 100 unlocks the achievement outright rather than advancing it.
        Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0, (bool success) =>
        {
            if (success)
            {
                Debug.Log("[SocialManager] Achievement unlocked.");
            }
            else
            {
                Debug.LogError("[SocialManager] Achievement unlock failed.");
            }
        });
    }
    #endregion
    public bool IsAuthenticated
    {
        get
        {
            return Social.localUser.authenticated;
        }
    }
}
