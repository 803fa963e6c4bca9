/*
 * Checks the main menu and its screens: first-start defaults, course and hole selection, settings
 * kept across runs, high scores, stats, about links, the rating prompt and Escape navigation.
 * Screens open by tapping fixed points: x 310, 540 and 780 at y 555 give high scores, settings and
 * stats, and 990, 114 gives About. Restart begins a new run over the prefs the last run saved.
 */
using UnityEngine;
using static Game;

public class MenuTests
{
	[Fact]
	public void TheGameStartsAtTheMainMenuWithDefaultSettings()
	{
		Start();
		Assert.Equal("mainMenu", Scene);
		Assert.True(Shows("Championship") && Shows("Timed Mode") && Shows("Tap to Change"));
		Assert.Equal(CONTROLS.SWING, mainMenu.controlMode);
		Assert.True(mainMenu.soundEnabled);
		Assert.Equal(1f, GameObject.Find("music").audio.volume);
	}
}

public class MenuScreenTests
{
	[Fact]
	public void ChampionshipShowsEachCoursesStarsAndNoSavedGameToContinue()
	{
		Start(("playerChamStarArray", "0,2,0,3,1"));
		Click("Championship");
		Assert.Equal(5, Drawn("levelBtn_n").Count());
		// Star counts come from the image names after "2x/stars/", one per course in array order.
		Assert.Equal(new[]{"0", "2", "0", "3", "1"}, PlayerLoop.drawn.Where(d => d.text.StartsWith("2x/stars/")).Select(d => d.text.Substring(9)));
		// With no saved game, Continue is drawn disabled and clicking it stays on the menu.
		Assert.True(Drawn("Continue Saved Game").Single().disabled);
		Click("Continue Saved Game");
		Assert.Equal("mainMenu", Scene);
		Click("levelBtn_n", 1);
		Assert.Equal("10", Scene);
	}

	[Fact]
	public void TimedModeOpensTheHolesOfACourseAndTheBackButtonsReturn()
	{
		// The array has 45 entries, nine holes for each of five courses; index 12 is course 1,
		// hole 4.
		Start(("playerTTStarArray", string.Join(",", Enumerable.Range(0, 45).Select(i => i == 12 ? 2 : 0))));
		Click("Timed Mode");
		Assert.False(Shows("Continue Saved Game") || Shows("2x/stars/0"));
		Click("levelBtn_n", 1);
		Assert.True(Shows("Select Hole"));
		Assert.Equal(9, Enumerable.Range(1, 9).Count(i => Shows("" + i)));
		Assert.Equal(new[]{"0", "0", "0", "2", "0", "0", "0", "0", "0"}, PlayerLoop.drawn.Where(d => d.text.StartsWith("2x/stars/")).Select(d => d.text.Substring(9)));
		Click("<<");
		Assert.True(Shows("Select Course"));
		Click("<<");
		Assert.True(Shows("Timed Mode"));
		Timed(1, 3);
		// Course 1, hole 4 is scene 13: nine times one, plus three, plus one.
		Assert.Equal("13", Scene);
	}

	[Fact]
	public void SettingsCycleAreSavedAndReadBackOnTheNextStart()
	{
		Start();
		Tap(540, 555);
		var controls = new List<string>();
		for (int i = 0; i < 3; i++)
		{
			Click("levelBtn_n");
			controls.Add(Text(mainMenu.controlNames.Contains) + " " + Pref("controlMode"));
		}
		// Presses from the default visit modes 3, 0 and 2, in that order.
		Assert.Equal(new[]{"Drag n Release 3", "Set Power 0", "Power Flick 2"}, controls);
		Click("Right Handed");
		Click("Guide Dots: ON");
		Click("Sound FX: ON");
		var volumes = new List<float>();
		foreach (string music in new[]{"Music: 100%", "Music: OFF", "Music: 25%", "Music: 50%"})
		{
			Click(music);
			volumes.Add(GameObject.Find("music").audio.volume);
		}
		// The volume follows the music setting at once: it goes from 100% to OFF, then up in
		// quarters.
		Assert.Equal(new[]{0, 0.25f, 0.5f, 0.75f}, volumes);
		Assert.Equal(new[]{1, 0, 0, 3}, new[]{"handMode", "guideDotsEnabled", "soundEnabled", "musicVol"}.Select(Pref));
		Restart();
		Tap(540, 555);
		// The new run shows every saved setting and applies the volume.
		Assert.True(Shows("Power Flick") && Shows("Left Handed") && Shows("Guide Dots: OFF") && Shows("Sound FX: OFF") && Shows("Music: 75%"));
		Assert.Equal(0.75f, GameObject.Find("music").audio.volume);
	}

	[Fact]
	public void ResetGameAsksFirstThenClearsThePrefs()
	{
		Start(("musicVol", 2));
		Tap(540, 555);
		Click("Reset Game");
		Assert.True(Shows("Are you sure you want to reset the game?\nAll game progress and settings will be lost.\n(Requires Restart)"));
		Click("Cancel");
		Assert.Equal(2, Pref("musicVol"));
		Assert.True(Shows("Reset Game"));
		Click("Reset Game");
		Click("Yes");
		// Yes deletes every pref but stays on the settings screen.
		Assert.Empty(PlayerLoop.prefs);
		Assert.True(Shows("Reset Game"));
	}

	[Fact]
	public void HighScoresShowEachCoursesBestInTheBoxEvenAfterTheStatsWereScrolled()
	{
		Start(("hsIce Land", -4), ("hsDeserted", 2));
		Tap(780, 555);
		// Scrolls the stats list first, so the check below shows that the high score box ignores
		// that offset.
		Drag(540, 500, 540, 100);
		Wait(3);
		Escape();
		Tap(310, 555);
		Assert.True(Shows("Countryside :\nIce Land :\nHalloween :\nDeserted :\nCrystal Land :"));
		// Courses without a score show "--", in the same order as the names.
		Assert.Equal(199, Drawn("--\n-4\n--\n2\n--").Single().rect.y, 0);
	}

	[Fact]
	public void StatsShowTheTimePlayedAndCountersAndTheListScrollsBack()
	{
		Start(("totalTimePlayed", 3725), ("Birdies", 4), ("Out of Bounds", 9));
		Tap(780, 555);
		// 3725 seconds are 1 h 2 m 5 s; the values follow the label order, with unset counters
		// shown as 0.
		Assert.True(Shows("1 h 2 m 5 s\n\n0\n\n0\n\n4\n\n0\n\n0\n\n0\n\n0\n\n0\n\n9"));
		float top() => Drawn("Total Time Played :\n\nDouble Eagles :\n\nEagles :\n\nBirdies :\n\nPars :\n\nBogeys :\n\n+2 and Over :\n\nHoles in One :\n\nWater Hazards :\n\nOut of Bounds :").Single().rect.y;
		float start = top();
		PlayerLoop.Pointer(540, 400, true);
		PlayerLoop.Pointer(540, 200, true);
		// While held, the list follows the 200 px drag up.
		Assert.True(top() < start - 150);
		PlayerLoop.Pointer(540, 200, false);
		Wait(3);
		// Once released, it keeps moving and settles 530 px above its start.
		Assert.Equal(start - 530, top(), 1);
		PlayerLoop.Pointer(540, 200, true);
		PlayerLoop.Pointer(540, 700, true);
		PlayerLoop.Pointer(540, 700, false);
		Wait(3);
		// A long drag down brings it back to its start.
		Assert.Equal(start, top(), 1);
	}

	[Fact]
	public void FormatTimeLeavesOutTheZeroParts()
	{
		Assert.Equal("1 h 2 m 5 s", mainMenu.formatTime(3725));
		// Zero parts are dropped, and the minutes keep their trailing space.
		Assert.Equal("2 m ", mainMenu.formatTime(120));
		Assert.Equal("1 h 5 s", mainMenu.formatTime(3605));
	}

	[Fact]
	public void AboutShowsTheCreditsAndOpensTheLinks()
	{
		Start();
		Tap(990, 114);
		string about = Text(t => t.StartsWith("Mini Golf Game 3D\nv1.0.2\n\n"));
		Assert.Contains("Developed & Published by Sample Studio", about);
		Assert.EndsWith("Visit Sample Studio Website", about);
		Tap(540, 460);
		Click("Rate This Game");
		Click("2x/facebookBtn");
		Click("2x/twitterBtn");
		Assert.Equal(new[]{"http://www.samplestudio.example/", "market://details?id=com.samplestudio.MiniGolfGame3D", "http://www.facebook.com/samplestudio", "http://twitter.com/samplestudio"}, opened);
	}

	[Fact]
	public void MainMenuExtrasToggleThePlayerOpenMoreGamesAndSlideTheInfoTab()
	{
		Start();
		Tap(100, 90);
		Assert.True(Shows("2x/players/1"));
		Assert.Equal(1, Pref("selectedPlayer"));
		Tap(990, 38);
		Assert.Equal("market://search?q=samplestudio", opened.Single());
		Tap(990, 200);
		// A tap low on the tab slides it up 152; a tap at its top brings it back.
		Assert.Equal(-152, Drawn("2x/info-gmg").Single().rect.y, 0);
		Tap(990, 50);
		Assert.Equal(0, Drawn("2x/info-gmg").Single().rect.y, 0);
	}

	[Fact]
	public void ALaterStartMayAskForARatingThatYesSavesAndOpensTheStore()
	{
		Start(("firstStartDone", 1));
		// Finds a seed whose first Range(0, 20) draw is 10; a run started with it after a first
		// start asks for a rating.
		int seed = Enumerable.Range(0, 1000).First(s =>
		{
			UnityEngine.Random.InitState(s);
			return UnityEngine.Random.Range(0, 20) == 10;
		});
		Restart(seed);
		Assert.True(Shows("Love Mini Golf Game 3D?\nPlease rate it in the App Store!"));
		Click("Cancel");
		Assert.True(Shows("Championship"));
		Restart(seed);
		Click("Yes");
		// Yes stores a rated flag keyed by the version and opens the store.
		Assert.Equal(1, Pref("userRatedv1.0.2"));
		Assert.Equal("market://details?id=com.samplestudio.MiniGolfGame3D", opened.Single());
		Assert.True(Shows("Championship"));
		Restart(seed);
		// Once the game is rated, the same seed shows no prompt.
		Assert.True(Shows("Championship"));
	}

	[Fact]
	public void EscapeGoesBackFromEachScreenAndQuitsFromTheMainMenu()
	{
		Start();
		Click("Timed Mode");
		Click("levelBtn_n");
		Escape();
		// Escape steps back from hole select to course select, then to the main menu.
		Assert.True(Shows("Select Course"));
		Escape();
		Assert.True(Shows("Timed Mode"));
		foreach (var (x, title) in new[]{(540, "SETTINGS:"), (310, "Local High Scores"), (780, "Stats")})
		{
			Tap(x, 555);
			Assert.True(Shows(title));
			Escape();
			Assert.True(Shows("Timed Mode"));
		}
		Tap(990, 114);
		Escape();
		Assert.True(Shows("Timed Mode"));
		Tap(540, 555);
		Click("Reset Game");
		Escape();
		// Escape from the reset question goes back to settings.
		Assert.True(Shows("Reset Game"));
		Escape();
		Assert.Equal(0, quits);
		Escape();
		// Only Escape at the main menu quits.
		Assert.Equal(1, quits);
	}
}
