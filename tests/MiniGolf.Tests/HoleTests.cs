/*
 * Checks play within course 0, hole 1: teeing, aiming and camera tilt, the strike of each control
 * mode, the pause menu, the hazards and the door switch and flag. Tests drive pointer, axis and
 * key input frame by frame through Game, then read the ball, camera and drawn GUI. In the flick
 * tests the strike speed is 140 times the power: 0.05 gives 7, 0.1 gives 14 and 0.4 gives 56.
 */
using UnityEngine;
using static Game;

public class HoleTests
{
	[Fact]
	public void TeeingMovesTheBallSidewaysWithinSixUntilTheFirstShot()
	{
		Start();
		Timed(0, 0);
		Assert.NotNull(GameObject.Find("ting-arrow"));
		Drag(300, 300, 700, 300);
		Wait(3);
		// A 400 px drag right would carry the ball further, but the tee stays within 6 of the
		// centre.
		Assert.Equal(6, BallAt.x);
		PlayerLoop.Axis("Horizontal", -1);
		Wait(0.5f);
		// The axis moves the tee 7.5 units a second, so half a second takes it from 6 to 2.25.
		Assert.Equal(2.25f, BallAt.x, 2);
		Wait(2);
		PlayerLoop.Axis("Horizontal", 0);
		Assert.Equal(-6, BallAt.x);
		Assert.Equal(-6, GameObject.Find("ting-arrow").transform.position.x);
		Click("2x/okBtn");
		Assert.Null(GameObject.Find("ting-arrow"));
		Click("2x/teePosBtn");
		Assert.True(Shows("2x/okBtn") && GameObject.Find("ting-arrow"));
		Click("2x/okBtn");
		Flick(0.05f);
		Assert.False(Shows("2x/teePosBtn"));
		Assert.True(BallAt.z > 1);
	}

	[Fact]
	public void AimingTurnsThePlayerTiltsTheCameraAndRunsTheGuideDotsAhead()
	{
		Start();
		Timed(0, 0);
		Click("2x/okBtn");
		Drag(300, 300, 500, 300);
		Wait(1);
		// A 200 px drag turns the player at least 12.5 degrees.
		Assert.InRange(Yaw, 12.5f, 179);
		Aim(30);
		PlayerLoop.Axis("Vertical", 1);
		Wait(3);
		Assert.Equal(80, Camera.main.transform.rotation.eulerAngles.x, 1);
		PlayerLoop.Axis("Vertical", -1);
		Wait(3);
		Assert.Equal(35, Camera.main.transform.rotation.eulerAngles.x, 1);
		PlayerLoop.Axis("Vertical", 0);
		Drag(300, 200, 300, 300);
		Wait(3);
		// The axis holds the tilt between 35 and 80 degrees; a 100 px drag down from 35 adds 10
		// degrees, making 45.
		Assert.Equal(45, Camera.main.transform.rotation.eulerAngles.x, 1);
		var dots = PlayerLoop.objects.Where(o => o.name == "prefabs/dotPrefab(Clone)").Select(o => o.transform.position - BallAt).ToList();
		Assert.Equal(5, dots.Count);
		// All five dots lie on the 30 degree aim line, within 20 units of the ball.
		Assert.All(dots, d => Assert.True(d.magnitude <= 20 && Math.Abs(Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg - 30) < 0.5f));
	}

	[Fact]
	public void SetPowerStrikesWithTheSlidersPowerAndTheBallRollsStopsAndStandsAgain()
	{
		Start(("controlMode", 0));
		Championship(0);
		Assert.True(Shows("0/3"));
		Click("2x/okBtn");
		PlayerLoop.Pointer(1000, 300, true);
		PlayerLoop.Pointer(1000, 449, true);
		Assert.True(Shows("12%"));
		PlayerLoop.Pointer(1000, 449, false);
		Assert.False(Shows("12%"));
		Tap(1020, 580, 0);
		PlayerLoop.Frame();
		// The strike lands on the next frame, straight along z because the player was not turned.
		Assert.Equal(new Vector3(0, 0, 17.5f), Velocity);
		Wait(3);
		Assert.InRange(BallAt.z, 10, 20);
		Assert.Equal(0, BallAt.x);
		// After the ball stops, the shot count rises and the meter returns.
		Assert.True(Shows("1/3") && Shows("2x/powerMeter/meter1bg"));
	}

	[Fact]
	public void PowerFlickStrikesOnTheFlickBackOrOnALetGoBelowHalfThePower()
	{
		Start();
		Timed(0, 0);
		Click("2x/okBtn");
		Flick(0.05f, 0);
		Assert.Equal(7, Velocity.z, 0);
		Wait(3);
		PlayerLoop.Pointer(990, 150, true);
		PlayerLoop.Pointer(990, 162 + 0.4f * 426, true);
		PlayerLoop.Pointer(990, 162 + 0.3f * 426, true);
		PlayerLoop.Pointer(990, 162 + 0.3f * 426, false);
		// Pulled to 0.4 and let go at 0.3, which is above half of 0.4, nothing is struck.
		Assert.Equal(Vector3.zero, Velocity);
		PlayerLoop.Pointer(990, 150, true);
		PlayerLoop.Pointer(990, 162 + 0.4f * 426, true);
		PlayerLoop.Pointer(990, 162 + 0.1f * 426, true);
		PlayerLoop.Pointer(990, 162 + 0.1f * 426, false);
		// Let go at 0.1, which is below half of 0.4, the strike uses the full 0.4.
		Assert.Equal(56, Velocity.z, 1);
	}

	[Fact]
	public void DragAndReleaseStrikesByTheDistanceAndDirectionOfTheDrag()
	{
		Start(("controlMode", 3));
		Timed(0, 0);
		Click("2x/okBtn");
		void dragFromBall(float x, float y)
		{
			Vector3 ball = Camera.main.WorldToScreenPoint(BallAt);
			// Starts on the ball's screen point, with y turned to count from the top as GUI rects
			// do.
			Drag(ball.x, 645 - ball.y, ball.x + x, 640 - ball.y + y);
			PlayerLoop.Frame();
		}
		dragFromBall(0, 15);
		// A short drag neither strikes nor turns the player.
		Assert.Equal(Vector3.zero, Velocity);
		Assert.Equal(0, Yaw);
		dragFromBall(0, 100);
		Assert.Equal(70, Velocity.z, 1);
		Assert.Equal(0, Velocity.x, 3);
	}

	[Fact]
	public void LeftHandedPutsTheMeterAndButtonsOnTheOtherSide()
	{
		Start(("handMode", 1));
		Timed(0, 0);
		Assert.Equal(0, Drawn("2x/okBtn").Single().rect.x);
		Assert.Equal(960, Drawn("2x/pauseBtn").Single().rect.x);
		Click("2x/okBtn");
		Assert.Equal(22, Drawn("2x/powerMeter/meter3bg").Single().rect.x);
		Assert.Equal(960, Drawn("2x/teePosBtn").Single().rect.x);
		// The flick works on the left-side meter at x 80 and gives the same speed.
		Flick(0.1f, 0, 80);
		Assert.Equal(14, Velocity.z, 0);
	}

	[Fact]
	public void ThePauseMenuResumesChangesSettingsRestartsTheHoleAndLeaves()
	{
		Start();
		Timed(0, 0);
		Click("2x/pauseBtn");
		Assert.True(Shows("Game Paused"));
		Assert.Equal(0, Time.timeScale);
		Click("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("2x/okBtn"));
		Escape();
		Click("Settings");
		Click("Guide Dots: ON");
		Click("levelBtn_n");
		Assert.True(Shows("Guide Dots: OFF") && Shows("Drag n Release"));
		Assert.Equal(new[]{0, 3}, new[]{"guideDotsEnabled", "controlMode"}.Select(Pref));
		Escape();
		Click("Settings");
		Click("<<");
		Assert.True(Shows("Game Paused"));
		var ball = Ball;
		Click("Restart Hole");
		Assert.Equal("1", Scene);
		Assert.NotSame(ball, Ball);
		PlayerLoop.Suspend();
		Wait(0.1f);
		Assert.True(Shows("Game Paused"));
		Click("Main Menu");
		Assert.Equal("mainMenu", Scene);
	}

	[Fact]
	public void RestartCourseAsksFirstThenStartsTheCourseAgain()
	{
		Start();
		Championship(0);
		Shoot();
		Click("Next Hole");
		Assert.Equal("2", Scene);
		Click("2x/pauseBtn");
		Click("Restart Course");
		Assert.True(Shows("Your current course progression will be lost.\nDo you want to restart?"));
		Click("Cancel");
		Assert.True(Shows("Game Paused"));
		Click("Restart Course");
		Click("Yes");
		Assert.Equal("1", Scene);
		// Yes clears the nine saved shot counts and starts the course over from hole 1.
		Assert.Equal("0,0,0,0,0,0,0,0,0", Prefs("chamShotsArray"));
		Assert.True(Shows("0/3"));
	}

	[Fact]
	public void WaterPutsTheBallBackAfterASpellAndItMayBeTeedAgain()
	{
		Start();
		Timed(0, 0);
		Shoot(26.57f, 0.3f, 1);
		Assert.True(Shows("Water Hazard"));
		Assert.True(BallAt.z > 20);
		Wait(2);
		// Two seconds after the splash the ball is back at the tee and may be teed again.
		Assert.Equal(new Vector3(0, 0.5f, 0), BallAt);
		Assert.Equal(1, Pref("Water Hazards"));
		Assert.True(Shows("2x/teePosBtn"));
	}

	[Fact]
	public void OutOfBoundsPutsTheBallBackWhereItWasStruck()
	{
		Start();
		Timed(0, 0);
		Shoot(0, 0.1f, 3);
		Vector3 struck = BallAt;
		Shoot(-30, 0.3f, 1);
		Assert.True(Shows("Out of Bounds"));
		// The ball returns to where the second shot was struck rather than to the tee, so no tee
		// button is offered.
		Assert.Equal(struck, BallAt);
		Assert.Equal(1, Pref("Out of Bounds"));
		Assert.False(Shows("2x/teePosBtn"));
	}

	[Fact]
	public void TheDoorSwitchOpensTheDoorAndTheFlagRisesNearTheCup()
	{
		Start();
		Timed(0, 0);
		Shoot(180, 0.3f, 0.5f);
		Assert.True(Shows("Door Opened"));
		Assert.Contains(GameObject.Find("door").animation.Cast<AnimationState>(), s => s.name == "doorOpen");
		Assert.Null(GameObject.Find("light"));
		// Opening the door removes the switch's light and trigger.
		Assert.Null(GameObject.Find("doorTrigger"));
		Start();
		Timed(0, 0);
		Shoot(9.46f, 0.3f, 0);
		float top = 0;
		for (int i = 0; i < 240; i++)
		{
			PlayerLoop.Frame();
			// Tracks the flag's highest point: it rises above 5 while the ball nears the cup and
			// is back at 0 after 240 frames.
			top = Math.Max(top, GameObject.Find("endHoleGroup/flag").transform.position.y);
		}
		Assert.True(top > 5);
		Assert.Equal(0, GameObject.Find("endHoleGroup/flag").transform.position.y, 1);
	}
}
