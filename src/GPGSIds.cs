/*
 * Holds the string identifiers for six achievements and one leaderboard as compile-time constants
 * in a static class, so code can refer to them by name rather than repeating literal text.
 */
using UnityEngine;
public static class GPGSIds
{
    public const string achievement_high_score = "YOUR_ACHIEVEMENT_ID_HIGH_SCORE";
    public const string achievement_starter = "YOUR_ACHIEVEMENT_ID_STARTER";
    public const string achievement_u_really_like_the_game = "YOUR_ACHIEVEMENT_ID_REALLY_LIKE_THE_GAME";
    public const string achievement_buttons = "YOUR_ACHIEVEMENT_ID_BUTTONS";
    public const string achievement_u_know_u_cant_eat_it = "YOUR_ACHIEVEMENT_ID_CANT_EAT_IT";
    public const string leaderboard_new_games = "YOUR_LEADERBOARD_ID_NEW_GAMES";
    public const string achievement_joystick = "YOUR_ACHIEVEMENT_ID_JOYSTICK";
}
