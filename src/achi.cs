/*
 * Counts played games in PlayerPrefs under the key "news", shows the count on a label and reports
 * achievement progress and a leaderboard score when the local user is signed in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class achi : MonoBehaviour
{

	[SerializeField]
	private Text yxt;
	// Use this for initialization
	void Start()
	{
		// This only runs on the first launch; after that the label keeps its scene text until
		// CountGames runs.
		if (!PlayerPrefs.HasKey("news"))
		{
			PlayerPrefs.SetInt("news", 0);
			yxt.text = "Games: 0";
            UnlockAch("ACHIEVEMENT_ID_GET_STARTED", 100);
        }
	}
	public void CountGames()
	{
		int count = PlayerPrefs.GetInt("news", 0);
		count++;
		PlayerPrefs.SetInt("news", count);
        yxt.text = "Games: " + count;
        UnlockAch("ACHIEVEMENT_ID_QUICK_LEARNER", 10 * count);
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(count, "LEADERBOARD_ID_GAMES_COUNT", success => { });
        }
	}
	public void Ach()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
		}

	}
	public void UnlockAch(string id,int pro)
	{
		if (Social.localUser.authenticated)
		{
			Social.ReportProgress(id, pro, success => {
			});
		}

	}
}
