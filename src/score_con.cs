/*
 * Stores the score, shows it as "Score: n" and, for a signed-in user, completes one achievement at
 * -10 or below and another at 100 or above.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class score_con : MonoBehaviour {

	int Score;
	[SerializeField]
	Text txt;
	// Use this for initialization
	void Start () {
	}
	// 更新得分
	public void UpdateScore(int s){
		Score = s;
        // These are reported again on every update while the score stays in range.
        if (Score <= -10)
        {
			if (Social.localUser.authenticated)
				{
					Social.ReportProgress("ACHIEVEMENT_ID_PANIC", 100.0, success =>
					{
					});
				}
        }
        else if (Score >= 100)
        {
			if (Social.localUser.authenticated)
				{
					Social.ReportProgress("ACHIEVEMENT_ID_PERFECTER", 100.0, success =>
					{
					});
				}
        }
        txt.text = "Score: " + Score;
	}
}
