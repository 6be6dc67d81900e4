/*
 * Plays Track1FreeMode runs: "tap ok" starts a run and "slider" sets the throttle, with 0.52 or
 * 0.5 near a stop, higher values forward and 0.15 backward. The tests check fuel use and refills,
 * the track pieces that jump ahead or behind, the crossing gates, lives, and the end panels.
 * Play.Flashes runs 1/60 s frames itself, so its seconds add to the run's time just as waits do.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
	/// <summary>
	/// These helpers look the objects up on every access, because each Play.Level builds new ones.
	/// </summary>
	static TrainSpeedControl Engine { get { return Play.Get<TrainSpeedControl>("Engine"); } }
	static phatakScript Run { get { return Play.Get<phatakScript>("Train_Modified"); } }
	static float X(string name) { return Host.Find(name).transform.position.x; }

	[Fact]
	public void TheTankIsRefilledWhenStoppedAtTheStation()
	{
		Play.Level("Track1FreeMode");
		Play.Do("wait 0.1", "tap ok", "slider 0.65", "wait 1");
		float fuel = Engine.fuelval, needle = Host.Find("FuelNeedle").transform.eulerAngles.z;
		Play.Do("wait 1");
		// Fuel use is 0.044 per 1/60 s frame: one second of waiting costs 60 × 0.044 = 2.64.
		Assert.Equal(fuel - 60 * 0.044f, Engine.fuelval, 2);
		Assert.True(Host.Find("FuelNeedle").transform.eulerAngles.z > needle);
		// Flashes counts each time the warning turns on: three times in 16 s as the station nears.
		Assert.Equal(3, Play.Flashes("fuelstationcoming", 16));
		// Near-zero throttle stops the engine inside the station between x 70 and 90. There the
		// slider hides and the fuel meter grows while the tank fills to 110.
		Play.Do("slider 0.52", "wait 2");
		Assert.InRange(X("Engine"), 70f, 90f);
		Assert.False(Host.Find("Slider").activeSelf);
		Assert.True(Host.Find("FuelMeter").transform.localScale.x > 1.5f);
		Play.Do("wait 7");
		Assert.Equal(110f, Engine.fuelval);
		Assert.True(Host.Find("Slider").activeSelf);
		Assert.True(Play.Get<AudioSource>("fuelsound").isPlaying);
		Assert.Equal(0, Play.Flashes("fuelstationcoming", 1));
	}

	[Fact]
	public void AnEmptyTankEndsTheRunAndNoRefillComesWhileMoving()
	{
		Play.Level("Track1FreeMode");
		Play.Do("wait 0.1", "tap ok", "slider 0.65", "wait 28");
		Assert.True(X("Engine") > 90f);
		// Worked value: 110 − 0.044 × 28 × 60 = 36.08, which rounds to 36 at precision 0.
		Assert.Equal(110f - 0.044f * 28 * 60, Engine.fuelval, 0);
		Assert.Equal(3, Play.Flashes("fuelendingpanel", 4));
		Assert.True(Play.Get<AudioSource>("fuelending").isPlaying);
		// With the 4 s of Flashes, 15 s pass here, and 15 × 2.64 = 39.6 exceeds the 36.08 left. So
		// the tank runs dry, the limit drops to 0, the slider returns to 0.5 and the game pauses.
		string o = Play.Do("wait 11");
		Assert.Equal(0f, Engine.limit);
		Assert.Equal(0.5f, Play.Get<UISlider>("Slider").value);
		Assert.True(Run.isgameover && Host.Find("fuel").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("ads: getInterestitial GamePlay", o);
	}

	[Fact]
	public void NoRefillOutsideTheStation()
	{
		Play.Level("Track1FreeMode");
		// The engine stops between x 20 and 40, outside the station, so neither the meter nor the
		// slider changes.
		Play.Do("wait 0.1", "tap ok", "slider 0.57", "wait 8", "slider 0.52", "wait 10");
		Assert.InRange(X("Engine"), 20f, 40f);
		Assert.True(Engine.fuelval < 110f);
		Assert.Equal(1f, Host.Find("FuelMeter").transform.localScale.x);
		Assert.True(Host.Find("Slider").activeSelf);
	}

	[Fact]
	public void TrackPiecesJumpAheadPastTheResetPoints()
	{
		Play.Level("Track1FreeMode");
		Play.Do("wait 0.1", "tap ok", "slider 1", "wait 12");
		Assert.InRange(X("Engine"), 100f, 240f);
		// Piece positions are multiples of 140, and env moves in steps of 280 as the engine passes
		// each reset point.
		Assert.Equal(new[] { 280f, 140f, 0f, 280f, 360f }, new[] { X("path1"), X("path2"), X("path3"), X("env"), X("FuelStation") });
		Play.Do("wait 14");
		Assert.True(X("Engine") > 240f);
		Assert.Equal(new[] { 280f, 420f, 140f, 560f }, new[] { X("path1"), X("path2"), X("path3"), X("env") });
	}

	[Fact]
	public void ReversingMovesThePiecesBackOnlyWhenGoingBackward()
	{
		Play.Level("Track1FreeMode");
		Play.Do("wait 0.1", "tap ok", "slider 0.65", "wait 7");
		Assert.InRange(X("Engine"), 30f, 48f);
		Assert.Equal(new[] { 0f, 140f, -140f }, new[] { X("path1"), X("path2"), X("path3") });
		// Throttle 0.15 drives backward. path3 is only moved back once the engine has passed below
		// x -20.
		Play.Do("slider 0.15", "wait 9");
		Assert.True(X("Engine") < 20f);
		Assert.Equal(new[] { -280f, -424f, -140f }, new[] { X("path1"), X("path2"), X("path3") });
		Play.Do("wait 8");
		Assert.True(X("Engine") < -20f);
		Assert.Equal(new[] { -280f, -424f, -580f }, new[] { X("path1"), X("path2"), X("path3") });
	}

	[Fact]
	public void TheGatesCycleWarnAndCostALifeWhenLowered()
	{
		Play.Level("Track1FreeMode");
		Play.Do("wait 0.1", "tap ok", "slider 0.57", "wait 4.8");
		// The stub keeps angles in [0, 360), so a gate tilted −2 degrees reads 358.
		Assert.Equal(358f, Host.Find("Gate").transform.eulerAngles.x, 2);
		Play.Do("wait 2");
		Assert.True(Host.Find("Gate").transform.eulerAngles.x <= 270f);
		Assert.False(Play.Get<SpriteRenderer>("RedLight").enabled);
		Assert.True(Play.Get<SpriteRenderer>("greenLight").enabled);
		Play.Do("wait 9.6");
		// Three warnings in 2.4 s come before the gate is lowered again. Running the lowered
		// crossing then costs one life, from 2 to 1.
		Assert.Equal(3, Play.Flashes("crossahead", 2.4));
		Assert.Equal(358f, Host.Find("Gate").transform.eulerAngles.x, 2);
		Assert.True(Play.Get<SpriteRenderer>("RedLight").enabled);
		Assert.Equal(2, Run.life);
		Assert.Equal(3, Play.Flashes("signal", 2));
		Assert.Equal(1, Run.life);
		Assert.True(Play.Get<AudioSource>("crashsound").isPlaying);
		Assert.False(Play.Get<SpriteRenderer>("Ticket").enabled);
		Assert.Equal(0, Play.Flashes("crossahead", 20));
	}

	[Fact]
	public void APassUnderTheRaisedGateCostsNothing()
	{
		Play.Level("Track1FreeMode");
		Play.Do("wait 0.1", "tap ok", "slider 0.65", "wait 12");
		Assert.True(X("Engine") > 53f);
		// 2 is the life count before any crossing cost, as in the gate test above.
		Assert.Equal(2, Run.life);
		Assert.False(Play.Get<AudioSource>("crashsound").isPlaying);
	}

	[Fact]
	public void TheLastLifeBreaksThePoleAndEndsTheRun()
	{
		Play.Level("Track1FreeMode");
		Play.Do("wait 0.1", "tap ok", "slider 1", "wait 6", "tap brake", "wait 13");
		Assert.Equal(1, Run.life);
		Play.Do("slider 0.15");
		// An object with this tag is created at once so that the reversing train hits it, and up
		// to 300 frames (5 s) are run until the last life is lost.
		new GameObject("Road2").tag = "polySurface492";
		for (int i = 0; i < 300 && Run.life > 0; i++) Host.Frame(1 / 60f);
		Assert.Equal(0, Run.life);
		Assert.Equal(0f, Play.Get<TrainSpeedControl>("Wagon").speed);
		Play.Do("wait 0.02");
		// After the last life the wagon is stopped and the pole breaks. The crash and rate panels
		// appear 1.1 s later, with the game paused.
		Assert.True(Play.Get<Animation>("SignalPole").IsPlaying("break1"));
		Assert.False(Host.Find("crash").activeSelf);
		string o = Play.Do("wait 1.1");
		Assert.True(Host.Find("crash").activeSelf && Host.Find("rate").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("ads: getInterestitial GamePlay", o);
		Assert.Equal(1, PlayerPrefs.GetInt("rateusfakhar"));
	}

	[Theory]
	[InlineData(1, 0, false)]
	[InlineData(3, 0, true)]
	[InlineData(3, 1, false)]
	public void TheRatePanelShowsOnEveryThirdCrashUntilRated(int crashes, int rated, bool shown)
	{
		// Life is set to 1 so that the first crash ends the run. The rate panel shows when the
		// stored crash count is a multiple of 3 and nothing has been rated: 0 and 3 show it, while
		// 1 does not. The count goes up by one either way.
		Play.Level("Track1FreeMode", "rateusfakhar=" + crashes, "ratedfakhar=" + rated);
		Run.life = 1;
		Play.Do("wait 0.1", "tap ok", "slider 1", "wait 7");
		Assert.True(Host.Find("crash").activeSelf);
		Assert.Equal(shown, Host.Find("rate").activeSelf);
		Assert.Equal(crashes + 1, PlayerPrefs.GetInt("rateusfakhar"));
	}
}
