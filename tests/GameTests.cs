/*
 * Plays the game through Host with the console's own commands and checks what they print (sounds,
 * scenes, dialogs and the status line) along with fields of the manager. Start loads a fresh scene
 * of the chosen level, so each playing test begins clean except for PlayerPrefs, which keeps its
 * keys for the whole run. Play returns only what its commands printed. Finish ends a round and
 * waits into the finish menu. One test checks LocalHighscore on its own, with level names of its
 * own.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: the tests of this one class run one at a time. Each thing a player
// does is played first as the host (example/) plays it, then come the rules that play rests on.
public class GameTests
{
	MainManager _manager;

	// The example's scene; with the intro skipped the gun is armed at the first frame.
	void Start(Levels.LevelType level = Levels.LevelType.SUMMER, bool intro = false)
	{
		// No frame has run yet, so this value is in place when the manager's behaviours first wake
		// at the next command.
		_manager = Host.Start(level);
		_manager.noIntro = !intro;
	}

	static string Play(params string[] commands)
	{
		StringWriter output = new StringWriter();
		// The earlier writer is not restored, so each call returns only what its own commands
		// printed.
		Console.SetOut(output);
		foreach (string command in commands)
			Host.Command(command);
		return output.ToString();
	}

	static GameObject Find(string name) { return GameObject.scene.First(o => o.name == name); }
	/// <summary>
	/// The screen point is read when the string is built, so in Play(Tap(a), Tap(b)) both points
	/// come from before either tap; e.g. balloonRed at the start gives tap 208 336.
	/// </summary>
	static string Tap(string target) { return "tap " + Host.OnScreen(Find(target)); }

	string Finish()
	{
		// With 0.1 s left, 3.5 s covers the run-out and the roughly 3 s that the clock test shows
		// before the finish menu and its name prompt appear.
		_manager._time = 0.1f;
		return Play("wait 3.5");
	}

	[Fact]
	public void StartRoundCountsDownThenArmsTheGun()
	{
		Start(intro: true);
		string three = Play("wait 0.6");
		Assert.Contains("[sound] soundGetReadyCountdown3 1", three);
		Assert.Contains("clock 45.00 | points 0 | camera x 0.00 | banner Get Ready!\\n3", three);
		Assert.False(_manager._finishMenu.active || _manager._pauseMenu.active || _manager._gameOverBadge.gameObject.active);
		// The countdown is still running, so the gun fires no shot.
		Assert.DoesNotContain("soundShot", Play(Tap("balloonRed")));
		Assert.Matches("Countdown2 1\n(.|\n)*Countdown1 1\n(.|\n)*CountdownGo 1\n\\[music\\] levelMusic plays\n(.|\n)*banner Go !", Play("wait 3"));
		Assert.Contains("points 10", Play("wait 0.5", Tap("balloonRed")));
	}

	[Fact]
	public void ATapOrAnyFingersTouchShootsTheTarget()
	{
		Start();
		string shot = Play(Tap("balloonRed"));
		Assert.Matches("\\[particles\\] balloonRedDeadParticles\\(Clone\\) 30\n\\[sound\\] soundHitBalloon 1\n\\[sound\\] soundShot 1\nclock [0-9.]+ \\| points 10", shot);
		Assert.Equal("10", Find("positivePointsObject(Clone)").GetComponent<SpriteText>().Text);
		Assert.False(Find("balloonRed").active);
		string touches = Play("touch 0 " + Host.OnScreen(Find("bees")));
		// A second finger lifts on the bird while the first touches empty sky.
		Input.touches = new[] { new Touch { fingerId = 0, position = new Vector2(100, 450) }, new Touch { fingerId = 3, phase = TouchPhase.Ended, position = Camera.main.WorldToScreenPoint(Find("bird").transform.position) } };
		// The first touch landed on bees for -20; in this frame (0.03 s rounds to one) the lifted
		// finger shoots the bird for 50: 10 - 20 + 50 = 40.
		touches += Play("wait 0.03");
		Assert.Equal("-20", Find("negativePointsObject(Clone)").GetComponent<SpriteText>().Text);
		Assert.Contains("[sound] soundHitChicken 0.3", touches);
		Assert.Contains("points 40", touches);
	}

	[Fact]
	public void DragAndSwipeScrollTheView()
	{
		Start();
		// A 400-pixel drag to the left moves the camera 1.92 units right and fires nothing; each
		// swipe then moves it by CameraBehaviour's step of 10.
		string drag = Play("drag 600 200 240");
		Assert.Contains("camera x 1.92", drag);
		Assert.DoesNotContain("soundShot", drag);
		Assert.Contains("camera x 11.92", Play("swipe right"));
		Assert.Contains("camera x 1.92", Play("swipe left"));
	}

	[Fact]
	public void ClockRunsOutIntoTheFinishMenu()
	{
		Start();
		Assert.Contains("[music] levelMusic stops", Play("wait 30.6"));
		Assert.Contains("[music] levelFinalMusic plays", Play("wait 1"));
		string end = Play("wait 14");
		Assert.Equal(5, end.Split("soundNearEnd").Length - 1);
		Assert.Contains("[sound] soundEnd 1", end);
		Assert.Contains("clock 0.00 | points 0 | camera x 0.00 | banner Time's up!", end);
		string finish = Play("wait 3");
		Assert.Contains("[prompt] Game Over - Highscore! You achieved 0 Points!", finish);
		Assert.Contains("finish menu: 0 points, You can do better! | name ", finish);
	}

	[Fact]
	public void NamePromptSetsTheNameOrLeaves()
	{
		Start();
		Finish();
		string named = Play("name Ann");
		Assert.Contains("[toast] Name set: Ann", named);
		Assert.Contains("| name Ann", named);
		Start();
		Finish();
		Assert.Contains("scene mainMenuScene", Play("cancel"));
	}

	[Fact]
	public void PauseStopsTheRoundUntilResumedOrLeft()
	{
		Start();
		// The output ends in a newline, so paused[^1] is empty, ^2 is the status after wait 2 and
		// ^3 the one after back; equal lines show that the clock and points stood still.
		string[] paused = Play("wait 1", "back", "wait 2").Split('\n');
		Assert.EndsWith("| pause menu", paused[^2]);
		Assert.Equal(paused[^3], paused[^2]);
		Assert.Equal(_manager._pauseMenuCenter.transform.position.x, _manager._guiCamera.transform.position.x);
		Assert.Equal(paused[^2].Replace(" | pause menu", "\n"), Play("back"));
		Assert.Equal(1, Time.timeScale);
		Assert.EndsWith("camera x 0.00\n", Play("press OnStartPause", "press OnPauseCancel"));
		Assert.Contains("scene mainMenuScene", Play("press OnStartPause", "press OnPauseOk"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BackOrRetryAfterTheRoundKeepsTheScore()
	{
		Start();
		Play(Tap("balloonRed"));
		Finish();
		Assert.Contains("scene mainMenuScene", Play("name Bob", "back"));
		Assert.Equal("Bob", PlayerPrefs.GetString("summerScene_name0", ""));
		Assert.Equal(10, PlayerPrefs.GetInt("summerScene_points0", 0));
		Start(Levels.LevelType.EASTER);
		Finish();
		string retry = Play("press OnRetry");
		Assert.Contains("[scene] easterScene", retry);
		Assert.Contains("[dialog] hidden\nclock 45.00 | points 0", retry);
		Assert.Equal(1, PlayerPrefs.GetInt("easterScene_count", 0));
	}

	[Fact]
	public void ContinueAndPublishHandTheScoreToTheHighscoreScene()
	{
		Start();
		Play(Tap("balloonRed"));
		Finish();
		Assert.Contains("scene highscoreScene", Play("name Cy", "press OnContinue"));
		Assert.Equal((2, "Cy", Levels.LevelType.SUMMER, "10"), (HighscoreBehaviour._action, HighscoreBehaviour._nameToAdd, HighscoreBehaviour._levelTypeToAdd, HighscoreBehaviour._scoreToAdd));
		Start(Levels.LevelType.EASTER);
		Finish();
		Play("press OnPublish");
		Assert.Equal((1, Levels.LevelType.EASTER, "0"), (HighscoreBehaviour._action, HighscoreBehaviour._levelTypeToAdd, HighscoreBehaviour._scoreToAdd));
	}

	[Fact]
	public void ShareSignsInThenPostsOrAlerts()
	{
		Start();
		Play(Tap("balloonRed"));
		Assert.Matches("\\[facebook\\] signed in\n\\[post\\] .* 10 ", Play("press OnFacebookButton"));
		string again = Play("press OnFacebookButton");
		Assert.DoesNotContain("signed in", again);
		Assert.Contains("[post]", again);
		StringWriter alerts = new StringWriter();
		Console.SetOut(alerts);
		FacebookAndroidManager.authDidFailEvent("");
		FacebookAndroidManager.dialogDidFailEvent("");
		Assert.Equal("[alert] Error: Facebook authentification failed!\n[alert] Error: Facebook posting failed!\n", alerts.ToString());
	}

	[Fact]
	public void LastEggUnlocksTheBossAndLocksTheCamera()
	{
		Start(Levels.LevelType.EASTER);
		Play("drag 600 200 240");
		Play(Tap("egg0"), Tap("egg1"));
		string unlocked = Play(Tap("egg2"));
		Assert.Contains("[sound] easterUnlocked 1", unlocked);
		Assert.Contains("banner EASTER\\nBonus!", unlocked);
		// The four emitters that Wire made inactive are switched on, and each prints on as it
		// wakes in a later frame; all end with emit false.
		Assert.Equal(4, Play("wait 2").Split("on\n").Length - 1);
		Assert.All(_manager._emitter, emitter => Assert.False(emitter.emit));
		Assert.True(_manager._bossChicken.active);
		// The boss is moved to the camera's x after the drag; on the summer level it keeps its
		// built x of 6.
		Assert.Equal(1.92f, _manager._bossChicken.transform.position.x, 0.01f);
		Assert.Contains("camera x 1.92", Play("drag 600 200 240"));
		// The view stays at 1.92 while the boss is up; after OnBossChickenWeg the same drag moves
		// it on to 3.84.
		Assert.Contains("camera x 3.84", Play("press OnBossChickenWeg", "drag 600 200 240"));
		Start();
		Assert.Contains("banner Boss Ship\\nUnlocked!", Play(Tap("barrel0"), Tap("barrel1"), Tap("barrel2")));
		Assert.Contains("camera x 1.92", Play("wait 2", "drag 600 200 240"));
		Assert.Equal(6, _manager._bossChicken.transform.position.x);
	}

	[Fact]
	public void UpgradeButtonOpensTheProStoreUnlessPro()
	{
		Start();
		// GUI y counts from the top, so y 450 is GUI y 30, on the upgrade button.
		Assert.Contains("[url] market://details?id=", Play("tap 450 450"));
		_manager._isPro = true;
		Assert.DoesNotContain("[url]", Play("tap 450 450"));
	}

	/// <summary>
	/// Summer's thresholds are 100, 200, 300 and 400: 100 rates as 0 does, 200, 300 and 400 each
	/// raise the rating, more than 400 gives the top one, and the badge shows from 300, its frame
	/// falling from 2 to 0.
	/// </summary>
	[Theory]
	[InlineData(100, "You can do better!", null)]
	[InlineData(200, "Well done!", null)]
	[InlineData(300, "You Rock!", "0 2")]
	[InlineData(400, "Perfect Score!", "0 1")]
	[InlineData(401, "Exceptional!", "0 0")]
	public void RatingHasFiveTiersAboveTheLevelsThresholds(int points, string rating, string badge)
	{
		Start();
		_manager.LaunchPoints(Vector3.zero, points);
		string finish = Finish();
		Assert.Contains(points + " points, " + rating + " |", finish);
		Assert.Equal(badge != null, _manager._gameOverBadge.gameObject.active);
		if (badge != null)
			Assert.Contains("[anim] gameOverBadge " + badge, finish);
	}

	[Fact]
	public void HitGoesToTheSmallestZPastTheBackdrop()
	{
		Start();
		// balloonRed at z 20 and the can at z 40 share x and y, so the first tap hits the balloon,
		// the second the can, and the third only the backdrop at z 5: a shot, but no points.
		Assert.Contains("points 10", Play(Tap("balloonRed")));
		Assert.Contains("points 30", Play(Tap("can")));
		string backdrop = Play(Tap("can"));
		Assert.Contains("soundShot", backdrop);
		Assert.Contains("points 30", backdrop);
	}

	[Fact]
	public void NoShotBeforeTheGunIsArmedOrOnAGuiButton()
	{
		Start();
		Play("wait 0.1");
		_manager._gun.SetEnabled(false);
		Assert.DoesNotContain("soundShot", Play(Tap("balloonRed")));
		_manager._gun.SetEnabled(true);
		// 760 432 lies on a GUI button near the top right and fires nothing; 700 432, 60 pixels to
		// the left, shoots.
		Assert.DoesNotContain("soundShot", Play("tap 760 432"));
		Assert.Contains("soundShot", Play("tap 700 432"));
	}

	[Fact]
	public void DragIsClampedToTheCameraRange()
	{
		Start();
		// With a range of -1 to 1, the drag that would reach 1.92 stops at 1, and the reverse drag
		// stops at -1.
		_manager._cameraMinX = -1;
		_manager._cameraMaxX = 1;
		Assert.Contains("camera x 1.00", Play("drag 600 200 240"));
		Assert.Contains("camera x -1.00", Play("drag 100 700 240"));
	}

	[Fact]
	public void LocalHighscoreKeepsTheBestTenOfEachLevel()
	{
		LevelSettings[] levels = { new LevelSettings("a", 0, 0, 0, 0), new LevelSettings("b", 0, 0, 0, 0) };
		LocalHighscore highscore = new LocalHighscore();
		highscore.LoadAllHighscores(levels);
		for (int points = 1; points <= 11; points++)
			highscore.AddEntry("a", "p" + points, points);
		highscore.AddEntry("b", "other", 50);
		highscore.SaveAllHighscore();
		highscore = new LocalHighscore();
		highscore.LoadAllHighscores(levels);
		// Reloaded from PlayerPrefs, a new 5 goes after the old 5 at rank 7 and pushes out the 2.
		highscore.AddEntry("a", "late", 5);
		highscore.SaveAllHighscore();
		Assert.Equal(new[] { 11, 10, 9, 8, 7, 6, 5, 5, 4, 3 }, Enumerable.Range(0, PlayerPrefs.GetInt("a_count", 0)).Select(i => PlayerPrefs.GetInt("a_points" + i, 0)));
		Assert.Equal("late", PlayerPrefs.GetString("a_name7", ""));
		Assert.Equal(1, PlayerPrefs.GetInt("b_count", 0));
	}

	[Fact]
	public void MusicFadesInAndOutOverItsFadeTime()
	{
		Start();
		AudioSource source = _manager._levelMusic.GetComponent<AudioSource>();
		// The fade time is 1 s: about half volume after 0.5 s and clamped at 1 after 1.1 s; fading
		// out stops the music only on reaching 0.
		_manager._levelMusic.FadeIn();
		Play("wait 0.5");
		Assert.InRange(source.volume, 0.45f, 0.55f);
		Play("wait 0.6");
		Assert.Equal(1, source.volume);
		_manager._levelMusic.FadeOut();
		Assert.DoesNotContain("stops", Play("wait 0.5"));
		Assert.InRange(source.volume, 0.45f, 0.55f);
		Assert.Contains("[music] levelMusic stops", Play("wait 0.6"));
	}
}
