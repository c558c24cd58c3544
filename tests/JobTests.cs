// Drives the game through the start's own scene builders and commands: one test for each thing the
// game does, then the rules those rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the game through Launch's own builders and commands, checking the answer lines, stub
/// prints and live objects. Each test gets a new instance whose constructor sends Console output to
/// a fresh StringWriter, clears PlayerPrefs and restarts Launch. Do returns only the text written
/// during its own commands, InGame brings the game scene up with a chosen control, and Feed places
/// block copies on the cube for the next frame to collide. Statics that Begin does not reset, such
/// as the stub Social progress, carry over between tests.
/// </summary>
public class JobTests {
	readonly StringWriter output = new StringWriter();

	// Each test starts the program anew on a device with nothing saved.
	public JobTests() {
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Launch.Begin();
	}

	// Carries out the commands and answers what they printed.
	string Do(params string[] lines) {
		// Marks where this call's text begins, so earlier output is left out of the result.
		int start = output.GetStringBuilder().Length;
		foreach (string line in lines) {
			Console.WriteLine(Launch.Command(line));
		}
		return output.ToString().Substring(start);
	}

	/// <summary>
	/// 3.1 s is 155 frames, past the three-second logo; play only requests scene 2, which the next
	/// frame builds, and the 5 frames of "wait 0.1" let the new scripts run Start.
	/// </summary>
	string InGame(string control, params string[] lines) => Do(new[] { "wait 3.1", control, "play", "wait 0.1" }.Concat(lines).ToArray());

	static float Y => Launch.cube.transform.position.y;

	// Puts copies of a block prefab on the cube, and runs a frame so that they touch it.
	string Feed(GameObject prefab, int count) {
		for (int i = 0; i < count; i++) {
			UnityEngine.Object.Instantiate(prefab, Launch.cube.transform.position, Quaternion.identity);
		}
		return Do("wait 0.02");
	}

	/// <summary>
	/// Uses the last answer line, the Screen summary of the final command, and returns the panel
	/// list after "shown: ".
	/// </summary>
	static string Shown(string output) => output.Trim().Split('\n').Last().Split("shown: ")[1];

	[Fact]
	public void LaunchShowsTheLogoForThreeSecondsThenTheMenuAndKeepsTheSignedInDeep() {
		// 2.9 s is 145 frames, still the logo; another 0.2 s makes 155 frames, which is the menu.
		Assert.StartsWith("scene 0", Do("wait 2.9"));
		Assert.StartsWith("scene 1", Do("wait 0.2"));
		Assert.True(Social.localUser.authenticated);
		InGame("joystick");
		Assert.NotNull(GameObject.Find("Deep"));
	}

	[Fact]
	public void ChoosingControlsStoresThemAndReportsTheirAchievement() {
		Do("wait 3.1");
		Assert.Contains("ACHIEVEMENT_ID_CHOOSY_JOYSTICK", Do("joystick"));
		Assert.Equal(0, PlayerPrefs.GetInt("Control"));
		Assert.Contains("ACHIEVEMENT_ID_BUTTONS_EXPERT", Do("twobuttons"));
		Assert.Equal(2, PlayerPrefs.GetInt("Control"));
		Do("buttons");
		Assert.Equal(1, PlayerPrefs.GetInt("Control"));
	}

	[Fact]
	public void PlayShowsLoadingThenLoadsTheGame() {
		Do("wait 3.1");
		// Play only shows Loading; the scene stays 1 until the next frame builds scene 2.
		Assert.Equal("scene 1 | shown: Loading", Do("play").Trim());
		Assert.Contains("scene 2", Do("wait 0.02"));
	}

	[Fact]
	public void TheJoystickMovesTheCube() {
		string shown = Shown(InGame("joystick", "classic"));
		Assert.Contains("InControl", shown);
		Assert.DoesNotContain("up", shown);
		Do("stick 1", "wait 0.2");
		float up = Y;
		Assert.True(up > 0.5f);
		Do("stick -1", "wait 0.4");
		Assert.True(Y < up - 1);
	}

	[Fact]
	public void TheButtonsMoveTheTurnedCubeAtSpeedFiveAndReleaseStopsIt() {
		InGame("buttons", "classic", "up", "wait 0.5");
		// Speed 5 for 25 frames of 0.02 s moves the cube about 2.5.
		Assert.InRange(Y, 2.4f, 2.6f);
		Assert.Equal(5.45f, Launch.cube.transform.position.x, 4);
		Do("release", "wait 0.5");
		Assert.InRange(Y, 2.4f, 2.6f);
		Do("down", "wait 1");
		Assert.InRange(Y, -2.6f, -2.4f);
	}

	[Fact]
	public void AClassicRoundScoresSpawnsAndEndsOnOver() {
		string start = InGame("buttons", "classic");
		Assert.Contains("\"Score: 0\"", start);
		Assert.Equal("up, down", Shown(start));
		string good = Feed(Launch.goodBlock, 1);
		Assert.Contains("sound: eat", good);
		Assert.Contains("\"Score: 1\"", good);
		string bad = Feed(Launch.badBlock, 1);
		Assert.Contains("sound: no eat", bad);
		// Expects a bad block to take 3 off the score of 1, giving -2.
		Assert.Contains("\"Score: -2\"", bad);
		Do("wait 1.5");
		Assert.Contains(Engine.Objects, g => g.tag == "enemy" && g.transform.position.x < 0 && Math.Abs(g.transform.position.y) <= 3.8f);
		string over = Do("over");
		Assert.Contains("sound: Over", over);
		Assert.Equal("share, over panel, classic, rush, up, down", Shown(over));
		// 150 frames is 3 s with no block present after game over.
		for (int frame = 0; frame < 150; frame++) {
			Assert.Contains("blocks 0", Do("wait 0.02"));
		}
	}

	[Fact]
	public void ARushRoundCountsDownAndEndsAtZero() {
		Assert.Contains("\"T I M E:30s\"", InGame("buttons", "rush"));
		Assert.Contains("\"T I M E:29s\"", Do("wait 1.05"));
		Assert.Contains("quit", Do("wait 0.02"));
		string end = Do("quit", "wait 0.02");
		Assert.Contains("sound: Over", end);
		Assert.DoesNotContain("quit", Shown(end));
	}

	[Fact]
	public void ScoresReportThePanicAndPerfecterAchievementsAtTheirThresholdsOnly() {
		InGame("buttons", "classic");
		Feed(Launch.goodBlock, 2);
		string panic = Feed(Launch.badBlock, 4);
		Assert.Single(panic.Split('\n'), l => l.Contains("ACHIEVEMENT_ID_PANIC"));
		// Two good blocks give 2; four bad ones take 12, giving -10, and the panic report must
		// appear only once.
		Assert.Contains("\"Score: -10\"", panic);
		string between = Feed(Launch.goodBlock, 109);
		Assert.DoesNotContain("ACHIEVEMENT_ID_P", between);
		// 109 more good blocks bring -10 to 99 without a report; one more reaches 100 and reports
		// PERFECTER.
		Assert.Contains("\"Score: 99\"", between);
		Assert.Contains("ACHIEVEMENT_ID_PERFECTER 100", Feed(Launch.goodBlock, 1));
	}

	[Fact]
	public void GamesPlayedAreCountedReportedAndShown() {
		string first = InGame("joystick");
		Assert.Contains("ACHIEVEMENT_ID_GET_STARTED 100", first);
		Assert.Contains("\"Games: 0\"", first);
		Do("classic", "over");
		string second = Do("classic");
		// Two classic rounds count 2 games, which is 20 percent toward QUICK_LEARNER.
		Assert.Contains("\"Games: 2\"", second);
		Assert.Contains("ACHIEVEMENT_ID_QUICK_LEARNER 20", second);
		Assert.Contains("LEADERBOARD_ID_GAMES_COUNT 2", second);
		Assert.Contains("achievements screen:", Do("achievements"));
	}

	[Fact]
	public void AfterTheFirstLaunchTheGameCountGoesOn() {
		InGame("joystick", "classic");
		// Begin keeps PlayerPrefs, so the second launch continues from the one game counted before
		// it.
		Launch.Begin();
		string later = InGame("joystick");
		Assert.DoesNotContain("GET_STARTED", later);
		Assert.DoesNotContain("Games: 0", later);
		Assert.Contains("\"Games: 2\"", Do("classic"));
	}

	[Fact]
	public void SettingsShowTheSlidersAndSubmitAppliesThemWhereBackLeavesThem() {
		string settings = InGame("joystick", "settings");
		Assert.Equal("DE slider, DNE slider, time slider, caption, InControl, back, submit, background", Shown(settings));
		Slider de = GameObject.Find("DE slider").GetComponent<Slider>();
		Assert.Equal(15, de.value);
		Do("de 5", "dne 7", "submit");
		Do("settings", "de 9", "back");
		Do("settings", "time 20");
		Assert.Equal(5, de.value);
		Assert.Equal("Time : 20 s", GameObject.Find("caption").GetComponent<Text>().text);
		Assert.Contains("classic, rush", Shown(Do("back")));
		// The shared text carries the submitted rates 5 and 7, not the 9 dropped by back, along
		// with the 20 s time.
		Assert.Contains("+Score rate 5 and -Score Rate 7\n in 20 seconds", Do("share"));
		Assert.Contains("\"T I M E:20s\"", Do("rush"));
	}

	[Fact]
	public void ShareSendsTheScoreAsATextIntentAndHidesItsButton() {
		InGame("buttons", "classic");
		Feed(Launch.goodBlock, 1);
		string share = Do("over", "share");
		Assert.Contains("setAction(android.content.Intent.ACTION_SEND) setType(text/plain)", share);
		Assert.Contains("EXTRA_TEXT, Wow! I have got 1 scores", share);
		Assert.Contains("with classic mode", share);
		Assert.DoesNotContain("share", Shown(share));
		Assert.Contains("with rush mode", Do("rush", "share"));
	}

	[Fact]
	public void AdsAreInitialisedAndShownAfterOver() {
		Assert.Contains("ads initialised", InGame("joystick"));
		Assert.Contains("ad shown", Do("classic", "over"));
	}

	[Fact]
	public void TheCubeStaysWithinFiveOfTheMiddle() {
		InGame("buttons", "classic", "up", "wait 3");
		// Three seconds at speed 5 would move the cube 15, so this checks the cap at about 5.
		Assert.InRange(Y, 5f, 5.1f);
		Do("down", "wait 4");
		Assert.InRange(Y, -5.1f, -5f);
	}

	[Fact]
	public void RushScoringAlsoMovesTheTimer() {
		InGame("buttons", "rush");
		// Rush starts at 30 s; a good block adds 1 s (31) and a bad one takes 3 s (28), matching
		// the score changes.
		Assert.Contains("\"Score: 1\" \"T I M E:31s\"", Feed(Launch.goodBlock, 1));
		Assert.Contains("\"Score: -2\" \"T I M E:28s\"", Feed(Launch.badBlock, 1));
	}

	[Fact]
	public void TheTimerEndsTheRoundOncePerExpiryStopsTheCubeAndResetArmsItAgain() {
		InGame("buttons", "rush", "up", "quit");
		string expired = Do("wait 0.02");
		float y = Y;
		expired += Do("wait 2");
		Assert.Single(expired.Split('\n'), l => l.Contains("sound: Over"));
		// After expiry the cube must not move, even though up was pressed before quit.
		Assert.Equal(y, Y);
		Assert.Contains("sound: Over", Do("rush", "quit", "wait 0.04"));
	}

	[Fact]
	public void TheControlModesShowTheirInputAndACentredStickStops() {
		InGame("joystick", "classic", "stick 1", "wait 0.2", "stick 0", "wait 0.04");
		float y = Y;
		Do("wait 0.5");
		Assert.Equal(y, Y);
		Launch.Begin();
		string two = Shown(InGame("twobuttons"));
		Assert.Contains("two-button panel", two);
		Assert.DoesNotContain("InControl", two);
		Assert.DoesNotContain("up", two);
		Launch.Begin();
		Assert.EndsWith("up, down", Shown(InGame("buttons")));
	}

	[Fact]
	public void BlocksGoAtXTwelveAndAtGameOver() {
		InGame("buttons", "classic");
		// The copy at x 11.9 passes 12 within 0.1 s and is removed, while the one at 0 stays until
		// game over.
		GameObject far = UnityEngine.Object.Instantiate(Launch.goodBlock, new Vector3(11.9f, 0, 0), Quaternion.identity);
		GameObject near = UnityEngine.Object.Instantiate(Launch.goodBlock, new Vector3(0, 0, 0), Quaternion.identity);
		Do("wait 0.1");
		Assert.DoesNotContain(far, Engine.Objects);
		Assert.Contains(near, Engine.Objects);
		Do("over", "wait 0.02");
		Assert.DoesNotContain(near, Engine.Objects);
	}
}
