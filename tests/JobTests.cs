/*
 * Acceptance tests that play the game from its start. Each test calls Player.Start first. It then
 * feeds input through Player.Run commands (click, wait, touch, move, release, key, screen, edit)
 * or steps frames with Engine.RunFrame. It checks the loaded scene, static game state such as
 * GhiulManager.amount, Performance.amount and Songs.songs, and Player.printed, where ads, URLs and
 * vibration show up as console lines. These statics are shared by every test, so Job17 puts the
 * screen size back when it is done.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of shared/JOBS.md, run from the start through the example's scenes.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Song buttons in object creation order, which the tests read as the first, second and third
	/// song of the list.
	/// </summary>
	private static SongButton[] SongButtons()
	{
		return GameObject.FindGameObjectsWithTag("Untagged").Select(o => o.GetComponent<SongButton>()).Where(b => b != null).ToArray();
	}

	/// <summary>
	/// The splash sits at x 0 and the song list waits at x 10; only song 0 starts bought.
	/// </summary>
	[Fact]
	public void Job01StartLoadsFirstShowsAdsMarksFreeSongsAndShowsTheSplash()
	{
		Player.Start();
		Assert.Equal("First", Application.loadedLevelName);
		Assert.Contains("banner shown", Player.printed.ToString());
		Assert.Contains("interstitial shown", Player.printed.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt(Songs.Song.PURCHASED_KEY + 0));
		Assert.Equal(0, PlayerPrefs.GetInt(Songs.Song.PURCHASED_KEY + 1));
		Assert.Equal(0, GameObject.Find("Logo").transform.position.x);
		Assert.Equal(0, GameObject.Find("Splash Buttons").transform.position.x);
		Assert.Equal(10, GameObject.Find("Songs").transform.position.x);
	}

	[Fact]
	public void Job02PlaySlidesToTheSongListAndBackOrEscapeReturnsToTheSplash()
	{
		Player.Start();
		Scroll scroll = Camera.main.GetComponent<Scroll>();
		// At 0.45 s the slide is still running and scrolling is off; a second later the list has
		// moved from x 10 to 0 and the splash from 0 to -10.
		Player.Run("click Play", "wait 0.45");
		Assert.False(scroll.canScroll);
		Player.Run("wait 1");
		Assert.True(scroll.canScroll);
		Assert.InRange(GameObject.Find("Songs").transform.position.x, 0, 0.01f);
		Assert.InRange(GameObject.Find("Logo").transform.position.x, -10, -9.9f);

		// Back after a drag also returns the camera to y 0 and the list to x 10; Escape from the
		// list does the same.
		Player.Run("touch 0 0", "move 0 3", "release", "click Back", "wait 1");
		Assert.False(scroll.canScroll);
		Assert.Equal(0, Camera.main.transform.position.y);
		Assert.InRange(GameObject.Find("Logo").transform.position.x, -0.01f, 0);
		Assert.InRange(GameObject.Find("Top Row").transform.position.x, 9.9f, 10);

		Player.Run("click Play", "wait 1", "key Escape", "wait 1");
		Assert.InRange(GameObject.Find("Songs").transform.position.x, 9.9f, 10);
	}

	[Fact]
	public void Job03ShareOpensTheSharerWithTheStorePage()
	{
		Player.Start();
		Player.Run("click Share");
		Assert.Contains("open URL: https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.rhythmgame", Player.printed.ToString());
	}

	[Fact]
	public void Job04SongListShowsEachSongAndADragScrollsWithinTheMarginsWithoutOpening()
	{
		Player.Start();
		// Stars set before reloading First appear on the rebuilt list: two full and one empty.
		Songs.songs[0].stars = 2;
		Engine.Load("First");
		Player.Run("wait 0.1", "click Play", "wait 1");
		SongButton[] buttons = SongButtons();
		Assert.Equal(3, buttons.Length);
		Assert.Equal(new[] {"Author Two", "Song Two", "2"}, new[] {buttons[1].authorText.text, buttons[1].nameText.text, buttons[1].priceText.text});
		Assert.Equal(new[] {false, true, true}, buttons.Select(b => b.lockObj.activeSelf));
		Assert.Equal(new[] {"full star", "full star", "empty star"}, buttons[0].stars.renderers.Select(r => r.sprite.name));

		// Dragging up moves the camera down: 3 units of travel leave it between -2 and -0.5, a
		// long drag stops at the margin -4, and releasing after a drag opens no song.
		Player.Run("touch 0 2", "move 0 3", "move 0 5");
		Assert.InRange(Camera.main.transform.position.y, -2, -0.5f);
		Player.Run("move 0 40", "move 0 60");
		Assert.Equal(-4, Camera.main.transform.position.y);
		Player.Run("release", "wait 0.1");
		Assert.Equal("First", Application.loadedLevelName);
	}

	[Fact]
	public void Job05BuyingALockedSongTakesItsPriceAndStaysBoughtAndTooFewGhiulsBuyNothing()
	{
		Player.Start();
		Player.Run("click Play", "wait 1", "click Video", "wait 0.1", "click Video", "wait 0.1");
		Assert.Equal(2, GhiulManager.amount);

		// Two videos give 2 ghiuls. That is too few for the third song at y -4 but exactly the
		// price of 2 shown for the second song at y -1, which stays unlocked after a reload.
		Player.Run("touch 0 -4", "release");
		Assert.Equal(2, GhiulManager.amount);
		Assert.True(SongButtons()[2].lockObj.activeSelf);

		Player.Run("touch 0 -1", "release");
		Assert.Equal(0, GhiulManager.amount);
		Assert.Equal("0", Player.Find<Text>("Ghiul Count").text);
		Assert.Equal("First", Application.loadedLevelName);
		Engine.Load("First");
		Player.Run("wait 0.1");
		Assert.False(SongButtons()[1].lockObj.activeSelf);
	}

	[Fact]
	public void Job06PlayingASongCountsDownThenSpawnsItsNotesInTheirLanesUpTo100Percent()
	{
		Player.Start();
		// Touching y 2 opens song 0; at 2.45 s the Game scene is counting down (resuming), and 0.1
		// s later it plays.
		Player.Run("click Play", "wait 1", "touch 0 2", "release", "wait 2.45");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("song 1", GameMusic.source.clip.name);
		Assert.Equal(Menu.States.resuming, Menu.state);
		Player.Run("wait 0.1");
		Assert.Equal(Menu.States.playing, Menu.state);

		Player.Run("wait 1.05");
		Note first = Player.Notes()[0];
		Assert.Equal(-1.5f, first.transform.position.x);
		Assert.Equal("note 1", first.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("5%", Player.Find<Text>("Percentage").text);
		float y = first.transform.position.y;
		Player.Run("wait 0.5");
		Assert.True(first.transform.position.y < y);

		Player.HitNotes(22);
		Assert.Equal("100%", Player.Find<Text>("Percentage").text);
	}
}

public class PlayJobTests
{
	/// <summary>
	/// Runs frames until a note of the lane is within the given distance of its button.
	/// </summary>
	private static void WaitForNote(int lane, float distance)
	{
		// Distance is taken in 2D through the implicit Vector3 to Vector2 conversion, so z is
		// ignored; each loop runs one frame, so the first frame in range ends the wait.
		while (!Player.Notes().Any(n => n.color == lane && Vector2.Distance(n.transform.position, n.button.position) <= distance))
		{
			Engine.RunFrame();
		}
	}

	[Fact]
	public void Job07HitsScoreByDistanceAndMissesAndSkipsResetTheCombo()
	{
		Player.Start();
		Player.PlaySong(0);
		Assert.Equal(0, Player.Find<TextMesh>("Combo").color.a);
		// A hit within 0.05 is perfect: 100 points, combo 1, Performance from 50 to 52, one
		// vibration, and the lane 0 note removed.
		WaitForNote(0, 0.05f);
		Player.Run("key Alpha1");
		Assert.Equal(100, Score.amount);
		Assert.Equal(1, HitCounter.amount);
		Assert.Equal("perfect 1", Player.Find<SpriteRenderer>("Hit Precision").sprite.name);
		Assert.Equal(52, Performance.amount);
		Assert.Equal(-122.5f, GameObject.Find("Bonus Bar Fill").transform.localPosition.y);
		Assert.Equal(1, Player.Count("vibrate"));
		Assert.DoesNotContain(Player.Notes(), n => n.color == 0);

		WaitForNote(3, 0.45f);
		// A touch at x 1.5 holds lane 3's button down until release and hits its note; with the
		// far lane 2 hit at 0.7, the score gains 125 to reach 225 and the combo reaches 3.
		Player.Run("touch 1.5 -3");
		Assert.Equal("button down", Player.Find<SpriteRenderer>("Button 4").sprite.name);
		Player.Run("release");
		Assert.Equal("button up", Player.Find<SpriteRenderer>("Button 4").sprite.name);
		WaitForNote(2, 0.7f);
		Player.Run("key Alpha3");
		Assert.Equal(225, Score.amount);
		Assert.Equal(3, HitCounter.amount);
		Assert.Equal("far 3", Player.Find<SpriteRenderer>("Hit Precision").sprite.name);

		Player.Run("key Alpha1");
		Assert.Equal(0, HitCounter.amount);
		Assert.Equal(52, Performance.amount);
		Assert.NotNull(GameObject.Find("Miss Blip(Clone)"));

		// The combo is set to 2 so that its reset shows; letting a lane 1 note pass for 0.5 s is a
		// skip costing 4 Performance, 52 to 48.
		HitCounter.amount = 2;
		WaitForNote(1, 0.05f);
		Player.Run("wait 0.5");
		Assert.NotNull(GameObject.Find("Skip Blip(Clone)"));
		Assert.Equal(0, HitCounter.amount);
		Assert.Equal(48, Performance.amount);
	}

	[Fact]
	public void Job08PerformanceAtZeroLosesErasesTheNotesAndShowsAds()
	{
		Player.Start();
		Player.PlaySong(0);
		Player.Run("wait 2");
		Assert.NotEmpty(Player.Notes());
		// A miss costs 4 Performance (50 to 46 in Job14), so 12 misses leave 2 and the 13th
		// reaches zero and loses.
		for (int i = 0; i < 13; i++)
		{
			Player.Run("key Alpha2");
		}
		Assert.Equal(Menu.States.lost, Menu.state);
		Assert.True(GameObject.Find("Lose Menu").activeSelf);
		Assert.Empty(Player.Notes());
		Assert.False(Spawner.spawningNotes);
		Assert.EndsWith("changing state to lost\nbanner shown\ninterstitial shown\n", Player.printed.ToString());
	}

	[Fact]
	public void Job09WinningShowsTheScoreAndStarsAndTheSongListKeepsThem()
	{
		Player.Start();
		Player.PlaySong(0);
		// 27 hits win with 2400 points and three stars, which are stored on song 0 and shown again
		// in the list.
		Player.HitNotes(27);
		Assert.Equal(Menu.States.won, Menu.state);
		Assert.Equal("2400", Player.Find<Text>("Win Score").text);
		Assert.All(Player.Find<StarsCanvas>("Win Stars").stars, s => Assert.Equal("full star", s.sprite.name));
		Assert.Equal(3, Songs.songs[0].stars);

		Player.Run("click Select Song", "wait 0.1", "click Play", "wait 1");
		Assert.All(GameObject.Find("Stars(Clone)").GetComponent<Stars>().renderers, r => Assert.Equal("full star", r.sprite.name));
	}

	[Fact]
	public void Job10PauseFreezesNotesAndTheSongClockAndResumeGoesOnWhereItStopped()
	{
		Player.Start();
		Player.PlaySong(0);
		// Pausing stops audio and shows a banner; the note position, song clock and both pause
		// delays are captured to compare after resuming.
		Player.Run("wait 2", "click Pause Button");
		Assert.True(GameObject.Find("Pause Menu").activeSelf);
		Assert.True(AudioListener.pause);
		Assert.EndsWith("banner shown\n", Player.printed.ToString());
		Note note = Player.Notes()[0];
		Vector3 where = note.transform.position;
		float songTime = Spawner.SongTime();
		float noteDelay = note.pauseDelay, songDelay = Spawner.pauseDelay;

		// Through 3 s paused and the 2.5 s countdown, the note stays put, its pause delay grows by
		// as much as the spawner's, and the song clock moves less than 0.05 s; a second
		// interstitial has also shown.
		Player.Run("wait 3", "click Resume", "wait 2.5");
		Assert.Equal(2, Player.Count("interstitial shown"));
		Assert.Equal(Menu.States.playing, Menu.state);
		Assert.Equal(where, note.transform.position);
		Assert.Equal(note.pauseDelay - noteDelay, Spawner.pauseDelay - songDelay);
		Assert.InRange(Spawner.SongTime() - songTime, 0, 0.05f);
		Player.Run("wait 0.2");
		Assert.True(note.transform.position.y < where.y);
	}

	[Fact]
	public void Job11SelectSongInAMenuLoadsTheSongList()
	{
		Player.Start();
		Player.PlaySong(0);
		Player.Run("click Pause Button", "click Select Song", "wait 0.1");
		Assert.Equal("First", Application.loadedLevelName);
	}
}

public class MoreJobTests
{
	[Fact]
	public void Job12BonusRoundTurnsThrownBillsIntoSpentAGhiulAndScoreThenPlayGoesOn()
	{
		Player.Start();
		Player.PlaySong(0);
		for (int i = 0; i < 100; i++)
		{
			Player.Run("key E");
		}
		Player.Run("click Enter Bonus Button");
		Assert.Equal(Menu.States.bonus, Menu.state);
		// The time bar holds at 75 for the first 2.3 s, then drops to 62–65 within 1.2 s; by then
		// the panel is at y 0 and the bow hidden.
		Assert.Equal(75, TimeBar.amount);
		AudioSource sounds = Player.Find<AudioSource>("Other Sounds");
		Assert.Equal("dedicatii", sounds.clip.name);
		Player.Run("wait 2.3");
		Assert.Equal(75, TimeBar.amount);
		Player.Run("wait 1.2");
		Assert.InRange(TimeBar.amount, 62, 65);
		Assert.InRange(GameObject.Find("Bonus Panel").transform.position.y, -0.01f, 0);
		Assert.Null(GameObject.Find("Violin Bow"));

		// Each swipe from y -3.5 to 0 throws one bill worth 1, 1, 5, 5, 10, 10, 50, 50, 100, 100,
		// 200, 200, then 500 for the last 22, so 34 bills spend 732 + 11000 = 11732.
		for (int bill = 1; bill <= 34; bill++)
		{
			Player.Run("touch 0 -3.5", "move 0 0", "release");
			if (bill == 2)
			{
				Assert.Equal(2, Spent.amount);
				Assert.Equal(6, GhiulBar.amount);
				Assert.Equal("stack 2", Player.Find<SpriteRenderer>("Stack").sprite.name);
			}
		}
		Assert.Equal(1 + 1 + 5 + 5 + 10 + 10 + 50 + 50 + 100 + 100 + 200 + 200 + 22 * 500, Spent.amount);
		Assert.Equal(1, GhiulManager.amount);
		Assert.Equal("bravo", sounds.clip.name);
		Player.Run("wait 1");
		Assert.Null(GameObject.Find("Folded Bill(Clone)"));

		// Five seconds later play resumes through a countdown with the spent total as the score,
		// and the violin returns to scale 1 with its bow.
		Player.Run("wait 5");
		Assert.Equal(Menu.States.resuming, Menu.state);
		Assert.Equal(Spent.amount, Score.amount);
		Player.Run("wait 2.6");
		Assert.Equal(Menu.States.playing, Menu.state);
		Assert.Equal(Spent.amount, Score.amount);
		Assert.Equal(1, GameObject.Find("Violin").transform.localScale.x);
		Assert.NotNull(GameObject.Find("Violin Bow"));
	}

	[Fact]
	public void Job13AWatchedVideoEarnsAGhiul()
	{
		Player.Start();
		// A video not watched through gives nothing; a watched one blocks the song buttons until
		// it ends a frame later, then adds one ghiul.
		Chartboost.watchToEnd = false;
		Player.Run("click Play", "wait 1", "click Video", "wait 0.1");
		Chartboost.watchToEnd = true;
		Assert.True(SongButton.clickable);
		Assert.Equal(0, GhiulManager.amount);
		Player.Run("click Video");
		Assert.False(SongButton.clickable);
		Player.Run("wait 0.1");
		Assert.True(SongButton.clickable);
		Assert.Equal(1, GhiulManager.amount);
		Assert.Equal("1", Player.Find<Text>("Ghiul Count").text);
	}

	[Fact]
	public void Job14TestKeysPressButtonsChangeMetersPauseRestartAndClearData()
	{
		Player.Start();
		Player.PlaySong(0);
		Songs.songs[1].stars = 2;
		SpriteRenderer button = Player.Find<SpriteRenderer>("Button 2");
		// Holding Alpha2 for one frame shows the pressed sprite; with no note near, the press is a
		// miss, 50 to 46.
		Engine.SetKey(KeyCode.Alpha2, true);
		Engine.RunFrame();
		Assert.Equal("button down", button.sprite.name);
		Engine.SetKey(KeyCode.Alpha2, false);
		Engine.RunFrame();
		Assert.Equal("button up", button.sprite.name);
		Assert.Equal(46, Performance.amount);

		// Q, W and E leave both meters as they were; Z and L wipe the stored stars and purchases,
		// including song 1's 2 stars and song 0's free purchase; P pauses, and R restarts with
		// Performance back at 50.
		Player.Run("key Q", "key Q", "key W", "key E");
		Assert.Equal(46, Performance.amount);
		Assert.Equal(-122.5f, GameObject.Find("Bonus Bar Fill").transform.localPosition.y);
		Player.Run("key Z", "key L");
		Assert.Contains("Reset stars", Player.printed.ToString());
		Assert.Equal(0, Songs.songs[1].stars);
		Assert.False(Songs.songs[0].purchased);
		Player.Run("key P");
		Assert.Equal(Menu.States.paused, Menu.state);
		Player.Run("key R");
		Assert.Equal(Menu.States.resuming, Menu.state);
		Assert.Equal(50, Performance.amount);
	}

	[Fact]
	public void Job15SongEditorRecordsTapsPerTrackAndPrintsThemAsSongNotes()
	{
		Player.Start();
		Engine.Load("SongEditor");
		// Each track lists its taps one per line with a trailing newline, so two taps split into
		// three parts; Escape prints each time less 3.5 with an f suffix, and new float[0] for an
		// empty track.
		Player.Run("wait 3.6", "key Alpha1", "wait 0.5", "key Alpha1", "key Alpha3", "key Escape");
		string[] taps = Player.Find<Text>("Track 1").text.Split('\n');
		Assert.Equal(3, taps.Length);
		string tap3 = Player.Find<Text>("Track 3").text.TrimEnd('\n');
		Assert.Contains(",\nnew SongNotes (\nnew float[] {" + (float.Parse(taps[0]) - 3.5f) + "f, " + (float.Parse(taps[1]) - 3.5f) + "f},\nnew float[0],\nnew float[] {"
			+ (float.Parse(tap3) - 3.5f) + "f},\nnew float[0]\n)", Player.printed.ToString());
	}

	[Fact]
	public void Job16StickToLineSnapsOntoItsLineInEditModeOnly()
	{
		Player.Start();
		Player.PlaySong(0);
		Transform spawn = GameObject.Find("Spawn Pos 1").transform;
		// In play, a moved spawn point keeps x 0; one edit-mode step snaps x onto its line at
		// -1.5, keeps z 1, logs its 2D position, then leaves edit mode.
		spawn.position = new Vector3(0, 4, 1);
		Player.Run("wait 0.1");
		Assert.Equal(0, spawn.position.x);
		Player.Run("edit Spawn Pos 1 0 4");
		Assert.Equal(-1.5f, spawn.position.x);
		Assert.Equal(1, spawn.position.z);
		Assert.Contains("Spawn Pos 1 (-1.50, 4.00)", Player.printed.ToString());
		Assert.False(Engine.editMode);
	}

	[Fact]
	public void Job17ResolutionAdapterStretchesByTheScreenAspect()
	{
		Player.Start();
		// The finally block restores the 800x1280 screen that the other tests expect, even if a
		// step throws.
		try
		{
			Player.Run("screen 720 1280");
			Player.PlaySong(0);
			Player.Run("wait 1.1");
		}
		finally
		{
			Player.Run("screen 800 1280");
		}
		// 720 / 800 = 0.9 scales the violin and background, and a note's x of -1.5 becomes -1.5 /
		// 0.9, about -1.667; the checks hold to 4 decimal places.
		Assert.Equal(0.9f, ResolutionAdapter.widthCoeff, 4);
		Assert.Equal(0.9f, Player.Find<ViolinTransition>("Violin").initialScale.x, 4);
		Assert.Equal(0.9f, GameObject.Find("Background").transform.localScale.x, 4);
		Assert.Equal(0.45f, GameObject.Find("Violin Bow").transform.localPosition.x, 4);
		Assert.Equal(-1.5f / 0.9f, Player.Notes()[0].transform.position.x, 4);
	}
}
