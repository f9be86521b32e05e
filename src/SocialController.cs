/*
 * Connects the game to Google Play Games through Unity's Social API for two leaderboards and
 * twelve achievements. Start activates the platform and starts sign-in when either feature is
 * enabled. Achievement checks read counters from GraviusData, turn them into a progress percentage
 * and report it, unless the cached achievement list marks that achievement completed. After each
 * successful report the cache is reloaded. Score posting sends the highscore and the total
 * gathered credits to their leaderboards before the leaderboard screen opens.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

using System;
using System.Runtime.InteropServices;
using System.Linq;

public class SocialController : MonoBehaviour 
{
    const string _cannotUnlockAchievement_notMetRequirements = "Achievement cannot be unlocked because you didn't meet the requirements";

    public GraviusData GraviusData;
    #region PLUGINS API
    /// <summary>
    /// Cache of achievement states from the last non-empty load. It stays null until then, and
    /// while it is null every achievement may be reported.
    /// </summary>
    private IAchievement[] UnlockedAchievements;

    [DllImport ("__Internal")]
    private static extern void _ReportAchievement(string achievementID, float progress);
    #endregion
    
    // -- ACHIEVEMENTS AND LEADERBOARDS
    #region ACHIEVEMENTS AND RELATED IDs
    public bool IsAchievementsFeatureAvailable = true;
    public bool IsLeaderBoardFeatureAvailable = true;

    /// <summary>
    /// Achievement ids sent to the platform; each Unlock method reports one of them.
    /// </summary>
    public String Achievement_FirstUpgrade = "ACHIEVEMENT_FIRST_UPGRADE_ID";
	public String Achievement_FirstExpedition = "ACHIEVEMENT_FIRST_EXPEDITION_ID";
	public String Achievement_FirstContact = "ACHIEVEMENT_FIRST_CONTACT_ID";
	public String Achievement_CreditsCollector01 = "ACHIEVEMENT_CREDITS_COLLECTOR_01_ID";
	public String Achievement_CreditsCollector02 = "ACHIEVEMENT_CREDITS_COLLECTOR_02_ID";
	public String Achievement_CreditsCollector03 = "ACHIEVEMENT_CREDITS_COLLECTOR_03_ID";
	public String Achievement_SpaceshipBuilder01 = "ACHIEVEMENT_SPACESHIP_BUILDER_01_ID";
	public String Achievement_SpaceshipBuilder02 = "ACHIEVEMENT_SPACESHIP_BUILDER_02_ID";
	public String Achievement_SpaceshipBuilder03 = "ACHIEVEMENT_SPACESHIP_BUILDER_03_ID";
	public String Achievement_TreasureHunter01 = "ACHIEVEMENT_TREASURE_HUNTER_01_ID";
	public String Achievement_TreasureHunter02 = "ACHIEVEMENT_TREASURE_HUNTER_02_ID";
	public String Achievement_TreasureHunter03 = "ACHIEVEMENT_TREASURE_HUNTER_03_ID";
	
	public String Leaderboard_Highscore= "LEADERBOARD_HIGHSCORE_ID";
	public String Leaderboard_GatheredCredits= "LEADERBOARD_GATHERED_CREDITS_ID";
    #endregion

	void Start () 
	{
		if (IsAchievementsFeatureAvailable || IsLeaderBoardFeatureAvailable)
		{
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

			// Activate the Google Play Games platform
			PlayGamesPlatform.InitializeInstance(config);
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate();

			// LoginCallback only logs the sign-in result. Achievements are loaded here only if the
			// user already counts as authenticated at this point.
			Social.localUser.Authenticate(LoginCallback);

			// Only Load achievement if one wants to use achievements
			if (IsAchievementsFeatureAvailable && Social.localUser.authenticated)
			{
				Social.LoadAchievements(LoadAchievementsCallback);
			}
		}
	}
	
    // -- SCORES
    public void ShowLeaderboardUI()
    {
        PostScores();
        Social.ShowLeaderboardUI();
    }

    public void PostScores()
    {
        if (IsLeaderBoardFeatureAvailable)
        {
            // Highscore and GlobalCash each go to their own board.
            ReportScore(Leaderboard_Highscore, GraviusData.Highscore);
            ReportScore(Leaderboard_GatheredCredits, GraviusData.GlobalCash);
        }
    }
    
    public void ReportScore(string leaderboardId, int score)
	{
        // Unity's Social API takes the score first and the board id second, the reverse of this
        // method's parameters.
        Social.ReportScore(score, leaderboardId, ReportScoreCallback);
	}

	// -- ACHIEVEMENTS
	public void ShowAcheivementUI()
	{
        PostAchievements();
        Social.ShowAchievementsUI();
	}

	public void PostAchievements()
	{
		if (IsAchievementsFeatureAvailable)
		{
			CheckAndUnlockAchievements();
		}
	}

	public void UnlockAchievement(string achievementId, int progress)
	{
	    // Sign-in is requested on every call, but the check below reads the state at this moment,
	    // so the report goes out only when the user is already signed in.
	    Social.localUser.Authenticate(LoginCallback);
        
	    if (Social.localUser.authenticated)
	    {
	        if (CanUnlockAchievement(achievementId))
	        {
	            Debug.Log("Unlocking achievement " + achievementId);
	            // Progress is the percentage that Social.ReportProgress takes as a double; 100
	            // marks the achievement complete.
	            Social.Active.ReportProgress(achievementId, progress, UnlockAchievementCallback);
	        }
	        else
	        {
	            Debug.Log("Achievement already unlocked");
	        }
	    }
	}

	public void CheckAndUnlockAchievements()
	{
		// Every requirement check runs on each call, so already-reported achievements are skipped
		// only by the cache test in UnlockAchievement.
		if(IsAchievementsFeatureAvailable)
		{
			UnlockFirstExpedition();
			UnlockFirstContact();
			UnlockFirstUpgrade();
			UnlockCreditsCollector();
			UnlockSpaceshipBuilder();
			UnlockTreasureHunter();
		}
	}

	private bool CanUnlockAchievement(string achievementId)
    {
        // True when no list is cached yet, or when no cached entry with this id is completed. An
        // incomplete entry still allows further progress reports.
        return UnlockedAchievements == null || (UnlockedAchievements != null && !UnlockedAchievements.Any(x => x.id == achievementId && x.completed));
    }

	public void UnlockFirstExpedition()
	{
		// With zero planets visited, nothing is reported at all, rather than reporting 0 progress.
		if(GraviusData.VisitedPlanets <= 0)
		{
			Debug.Log(_cannotUnlockAchievement_notMetRequirements);
			return;
		}
		
		UnlockAchievement(Achievement_FirstExpedition, 100);
	}
	
	public void UnlockFirstContact()
	{
		if(GraviusData.UnlockedArtefactsCount <= 0)
		{
			Debug.Log(_cannotUnlockAchievement_notMetRequirements);
			return;
		}
		
		UnlockAchievement(Achievement_FirstContact, 100);
	}
	
	public void UnlockFirstUpgrade()
	{
		if(GraviusData.UnlockedUpgrades <= 0)
		{
			Debug.Log(_cannotUnlockAchievement_notMetRequirements);
			return;
		}
		
		UnlockAchievement(Achievement_FirstUpgrade, 100);
	}
	
	public void UnlockCreditsCollector()
	{
		UnlockCreditsCollector1();
		UnlockCreditsCollector2();
		UnlockCreditsCollector3();
	}
	
	public void UnlockCreditsCollector1()
	{
		// Multiplying by 100L keeps the arithmetic in long so large totals do not overflow int. A
		// GlobalCash of 25000 gives 25 percent of 100000.
		var progress = (int)(GraviusData.GlobalCash * 100L / 100000);		
		UnlockAchievement(Achievement_CreditsCollector01, progress);
	}
	
	public void UnlockCreditsCollector2()
	{
        var progress = (int)(GraviusData.GlobalCash * 100L / 1000000);		
		UnlockAchievement(Achievement_CreditsCollector02, progress);
	}
	
	public void UnlockCreditsCollector3()
	{
		var progress = (int)(GraviusData.GlobalCash * 100L / 10000000);		
		UnlockAchievement(Achievement_CreditsCollector03, progress);
	}
	
	public void UnlockSpaceshipBuilder()
	{
		UnlockSpaceshipBuilder1();
		UnlockSpaceshipBuilder2();
		UnlockSpaceshipBuilder3();
	}
	
	public void UnlockSpaceshipBuilder1()
	{
		// Integer division rounds down: 3 upgrades give 3 * 100 / 5 = 60, and more than 5 give
		// over 100.
		var progress = GraviusData.UnlockedUpgrades * 100 / 5;
		UnlockAchievement(Achievement_SpaceshipBuilder01, progress);
	}
	
	public void UnlockSpaceshipBuilder2()
	{
        var progress = GraviusData.UnlockedUpgrades * 100 / 15;
		UnlockAchievement(Achievement_SpaceshipBuilder02, progress);
	}
	
	public void UnlockSpaceshipBuilder3()
	{
        // For example, 7 upgrades give 700 / 21 = 33.
        var progress = GraviusData.UnlockedUpgrades * 100 / 21;
		UnlockAchievement(Achievement_SpaceshipBuilder03, progress);
	}
	
	public void UnlockTreasureHunter()
	{
		UnlockTreasureHunter1();
		UnlockTreasureHunter2();
		UnlockTreasureHunter3();
	}
	
	public void UnlockTreasureHunter1()
	{
		var progress = GraviusData.UnlockedArtefactsCount * 100 / 5;
		UnlockAchievement(Achievement_TreasureHunter01, progress);
	}
	
	public void UnlockTreasureHunter2()
	{
		// For example, 4 artefacts give 400 / 10 = 40.
		var progress = GraviusData.UnlockedArtefactsCount * 100 / 10;
		UnlockAchievement(Achievement_TreasureHunter02, progress);
	}
	
	public void UnlockTreasureHunter3()
	{
		var progress = GraviusData.UnlockedArtefactsCount * 100 / 18;
		UnlockAchievement(Achievement_TreasureHunter03, progress);
	}

	// -- CALLBACKS
    public void LoginCallback(bool success)
    {
        if (success)
        {
            Debug.Log("Authentication successful");
        }
        else
        {
            Debug.Log("Authentication failed");
        }
    }

    public void LoadAchievementsCallback(IAchievement[] achievements)
    {
        // An empty result keeps the previous cache rather than clearing it.
        if (achievements.Length > 0)
        {
            UnlockedAchievements = achievements;
        }
        else
        {
            Debug.Log("No achievements unlocked");
        }
    }

    public void UnlockAchievementCallback(bool success)
    {
        if (success)
        {
            Debug.Log("Successfully unlocked achievement");
            // Reloading after a successful report refreshes the cache, so CanUnlockAchievement
            // sees newly completed achievements.
            Social.LoadAchievements(LoadAchievementsCallback);
        }
        else
        {
            Debug.Log("Failed to unlock achievement");
        }
    }

    public void ReportScoreCallback(bool success)
    {
        if (success)
        {
            Debug.Log("Successfully reported score");
        }
        else
        {
            Debug.Log("Failed to report score");
        }
    }
}
