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
		Assert.Equal(6, BallAt.x);
		PlayerLoop.Axis("Horizontal", -1);
		Wait(0.5f);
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
		Assert.Equal(45, Camera.main.transform.rotation.eulerAngles.x, 1);
		var dots = PlayerLoop.objects.Where(o => o.name == "prefabs/dotPrefab(Clone)").Select(o => o.transform.position - BallAt).ToList();
		Assert.Equal(5, dots.Count);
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
		Assert.Equal(new Vector3(0, 0, 17.5f), Velocity);
		Wait(3);
		Assert.InRange(BallAt.z, 10, 20);
		Assert.Equal(0, BallAt.x);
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
		Assert.Equal(Vector3.zero, Velocity);
		PlayerLoop.Pointer(990, 150, true);
		PlayerLoop.Pointer(990, 162 + 0.4f * 426, true);
		PlayerLoop.Pointer(990, 162 + 0.1f * 426, true);
		PlayerLoop.Pointer(990, 162 + 0.1f * 426, false);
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
			Drag(ball.x, 645 - ball.y, ball.x + x, 640 - ball.y + y);
			PlayerLoop.Frame();
		}
		dragFromBall(0, 15);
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
		Flick(0.1f, 0, 80);
		Assert.Equal(14, Velocity.z, 0);
	}
}
