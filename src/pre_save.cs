/*
 * Saves the chosen control mode under "Control", which control_selection reads at startup, and
 * completes the control-choice achievements for a signed-in user.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class pre_save : MonoBehaviour {

	public void Select(int n){
		PlayerPrefs.SetInt("Control",n);
	}
    public void AchConJ()
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_CHOOSY_JOYSTICK", 100.0, success =>
            {
            });
        }
    }
    public void AchConB()
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_BUTTONS_EXPERT", 100.0, success =>
            {
            });
        }
    }
}
