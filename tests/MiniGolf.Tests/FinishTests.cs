/*
 * Plays Championship and Timed holes to their end screens and checks the scorecard, the result
 * counters and the prefs kept for continuing, stars, best scores and time played. Hole scenes are
 * numbered as course times nine plus hole plus one, so course 0 hole 2 is "2", course 1 starts at
 * "10" and course 3 at "28".
 */
using UnityEngine;
using static Game;

public class FinishTests
{
	/// <summary>
	/// Labels drawn at one x, in draw order: 260 is the Par column, 400 is Shots and 590 is the
	/// summary.
	/// </summary>
	static IEnumerable<string> Column(float x) => PlayerLoop.drawn.Where(d => d.kind == "Label" && d.rect.x == x).Select(d => d.text);

	[Fact]
	public void AChampionshipHoleShowsTheScorecardAndSavesProgressToContinueFrom()
	{
		Start();
		Championship(0);
		// A weak shot away from the cup makes the hole take two shots, one under par 3.
		Shoot(180, 0.05f, 3);
		Shoot();
		Assert.True(Shows("Birdie") && Shows("Total Par: 43"));
		Assert.Equal(new[]{"Par", "3"}, Column(260));
		Assert.Equal(new[]{"Shots", "2"}, Column(400));
		Assert.Equal(new[]{"Birdie", "Total Shots", "2", "Total Score", "-1", "Total Par: 43"}, Column(590));
		Assert.Equal(1, Pref("Birdies"));
		// The saved game holds nine shot counts with only the first filled, and hole index 1 as
		// the place to continue from.
		Assert.Equal(("2,0,0,0,0,0,0,0,0", 0, 1), (Prefs("chamShotsArray"), Pref("chamCurrentCourse"), Pref("chamCurrentHole")));
		Click("Next Hole");
		Assert.Equal("2", Scene);
		Click("2x/pauseBtn");
		Click("Main Menu");
		Click("Championship");
		Click("Continue Saved Game");
		Assert.Equal("2", Scene);
		Shoot();
		Assert.True(Shows("Hole in One"));
		Assert.Equal(new[]{"Shots", "2", "1"}, Column(400));
		Assert.Equal(new[]{"Par", "3", "2"}, Column(260));
		Assert.Equal(new[]{1, 1}, new[]{"Birdies", "Holes in One"}.Select(Pref));
	}

	[Fact]
	public void SevenShotsOnAParThreeAreTooManyAndCountAsTwoAndOver()
	{
		Start();
		Championship(0);
		for (int i = 0; i < 6; i++)
		{
			Shoot(180, 0.03f, 2);
		}
		Shoot();
		Assert.True(Shows("Too Many Shots"));
		// Seven shots on par 3 are four over, and they are counted only under "+2 and Over".
		Assert.Equal(new[]{1, 0}, new[]{"+2 and Over", "Bogeys"}.Select(Pref));
	}

	[Fact]
	public void TheEndOfACourseGivesStarsByScoreKeepsTheBestAndClearsTheSavedGame()
	{
		// Crystal Land's par is 56: eight holes plus one shot make 57, 51 and 50, so scores 1, -5
		// and -6 earn 1, 2 and 3 stars. Only -6 beats the stored -5, and the stars rise above the
		// stored 2 only at 3.
		foreach (var (before, score, stars, best) in new[]{("6,8,5,9,5,7,4,12", 1, 1, -5), ("6,8,5,9,5,7,4,6", -5, 2, -5), ("6,8,5,9,5,7,4,5", -6, 3, -6)})
		{
			Start(("chamCurrentCourse", 4), ("chamCurrentHole", 44), ("chamShotsArray", before + ",0"), ("hsCrystal Land", -5), ("playerChamStarArray", "0,0,0,0,2"));
			Click("Championship");
			Click("Continue Saved Game");
			Shoot();
			Click("Continue");
			Assert.True(Shows("Congratulations!") && Shows("You Completed Crystal Land") && Shows("Your Score: " + score) && Shows("2x/stars/" + stars));
			// Course and hole 999 leave no saved game to continue.
			Assert.Equal((best, "0,0,0,0," + Math.Max(stars, 2), 999, 999), (Pref("hsCrystal Land"), Prefs("playerChamStarArray"), Pref("chamCurrentCourse"), Pref("chamCurrentHole")));
		}
		Click("Main Menu");
		Tap(310, 555);
		Assert.True(Shows("--\n--\n--\n--\n-6"));
		// 39 shots against par 43 score -4, which is worth 2 stars.
		Start(("chamCurrentCourse", 0), ("chamCurrentHole", 8), ("chamShotsArray", "3,2,5,4,7,8,3,6,0"));
		Click("Championship");
		Click("Continue Saved Game");
		Shoot();
		Click("Continue");
		Click("Select Course");
		Assert.True(Shows("Select Course") && Drawn("Continue Saved Game").Single().disabled);
		Assert.Equal("2x/stars/2", Text(t => t.StartsWith("2x/stars/")));
		Click("levelBtn_n", 3);
		Assert.Equal("28", Scene);
		Start(("chamCurrentCourse", 0), ("chamCurrentHole", 8), ("chamShotsArray", "3,2,5,4,7,8,3,6,0"));
		Click("Championship");
		Click("Continue Saved Game");
		Shoot();
		Click("Continue");
		Click("Next Course");
		Assert.Equal("10", Scene);
	}

	[Fact]
	public void ATimedHoleKeepsTheBestTimeAndRaisesItsStarsByTheGoldTime()
	{
		foreach (var (wait, starsBefore, shown, kept) in new[]{(0f, 0, 3, 3), (13f, 1, 2, 2), (19f, 3, 1, 3)})
		{
			Start(("playerTTStarArray", starsBefore + ",0,0,0,0,0,0,0,0"), ("playerTimeArray", (starsBefore == 0 ? 0 : 1.5) + ",0,0,0,0,0,0,0,0"));
			Timed(0, 0);
			Wait(wait);
			Shoot();
			Assert.True(Shows("Hole Complete") && Shows("1 - 1") && Shows("14.13 s"));
			var times = PlayerLoop.drawn.Select(d => d.text).Where(t => t.EndsWith(" s")).ToList();
			float time = float.Parse(times[0][..^2]);
			Assert.InRange(time, wait + 1, wait + 4);
			Assert.Equal(Math.Round(time, 2), time, 5);
			Assert.Equal(starsBefore == 0 ? times[0] : "1.5 s", times[1]);
			// Against the 14.13 s gold time, about 1 to 4 s earns 3 stars, 14 to 17 s earns 2 and
			// 20 to 23 s earns 1. The kept count is the higher of the stored and earned stars.
			Assert.Equal(new[]{"2x/stars/" + shown, "2x/stars/" + kept}, PlayerLoop.drawn.Select(d => d.text).Where(t => t.StartsWith("2x/stars/")));
			Assert.StartsWith(kept + ",", Prefs("playerTTStarArray"));
		}
		Click("Select Hole");
		Assert.True(Shows("Select Hole") && Shows("2x/stars/3"));
		Click("1");
		Shoot();
		var ball = Ball;
		Click("Play Again");
		Assert.NotSame(ball, Ball);
		Shoot();
		Click("Next Hole");
		Assert.Equal("2", Scene);
		Start();
		Timed(0, 8);
		Shoot();
		Click("Next Course");
		Assert.Equal("10", Scene);
		Start();
		Timed(4, 8);
		Shoot();
		Click("Main Menu");
		Assert.Equal("mainMenu", Scene);
	}

	[Fact]
	public void TimePlayedIsSavedAtAHolesEndARestartAndOnGoingToTheMainMenu()
	{
		Start();
		Timed(0, 0);
		Wait(4);
		Click("2x/pauseBtn");
		Click("Restart Hole");
		var saved = new List<int>{Pref("totalTimePlayed")};
		Shoot();
		saved.Add(Pref("totalTimePlayed"));
		Click("Next Hole");
		Wait(3);
		Click("2x/pauseBtn");
		Click("Main Menu");
		saved.Add(Pref("totalTimePlayed"));
		// 5 is one second after the hole loads plus the four-second wait, and 11 adds one second
		// plus three more; time in the pause menu adds nothing.
		Assert.Equal(new[]{5, 7, 11}, saved);
		Tap(780, 555);
		Assert.StartsWith("11 s\n\n", Text(t => t.EndsWith("\n\n0")));
	}
}
