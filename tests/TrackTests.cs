/*
 * Drives the Track1FreeMode level through the Play harness with scripted steps (waits, slider
 * moves, taps, back) and checks train speed, animation, HUD panels, audio and scene changes.
 * Play.Level loads the level with optional choices such as engine, wagon or environment, Play.Do
 * runs its steps in order and returns text in which LoadLevel and OpenURL calls appear, and
 * Host.Find and Play.Get read scene objects by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests
{
	/// <summary>
	/// The getter calls Play.Get on every read rather than caching the component.
	/// </summary>
	static TrainSpeedControl Engine { get { return Play.Get<TrainSpeedControl>("Engine"); } }
	static phatakScript Run { get { return Play.Get<phatakScript>("Train_Modified"); } }

	[Fact]
	public void TheTrainDrivesToTheSlidersSpeedWithTheChosenModels()
	{
		Play.Level("Track1FreeMode", "Engine=2", "Wagon=3");
		// Before ok is tapped the slider sets no motion, so the engine is still at x = 10.
		Play.Do("wait 0.5", "slider 0.65", "wait 0.5");
		Assert.Equal(10f, Host.Find("Engine").transform.position.x);
		Play.Do("tap ok");
		Assert.Equal(4f, Engine.limit);
		Play.Do("wait 0.02", "wait 0.02");
		// Two 0.02-second steps from rest reach 0.1, checked to three decimal places.
		Assert.Equal(0.1f, Engine.speed, 3);
		Play.Do("wait 2");
		Assert.InRange(Engine.speed, 3.95f, 4.05f);
		Assert.True(Host.Find("Engine").transform.position.x > 14f);
		// The readout is the integer part of speed times 15, so near 4 it shows 59 or 60.
		Assert.Equal(((int)(Engine.speed * 15f)).ToString(), Play.Get<TextMesh>("Speed").text);
		Assert.True(Play.Get<AudioSource>("trainrunning").isPlaying);
		// Engine=2 and Wagon=3 leave exactly these two models active among the seven.
		Assert.Equal("Engine2 Wagon3", string.Join(" ", new[] { "Engine1", "Engine2", "Wagon1", "Wagon2", "Wagon3", "Wagon4", "Wagon5" }.Where(n => Host.Find(n).activeSelf)));
		Play.Do("slider 1", "wait 0.5");
		// Animation speed ramps with the train: 1.5 half a second after full slider, 3 once top
		// speed settles.
		Assert.Equal(1.5f, Play.Get<Animation>("Engine")["Take 001"].speed);
		Play.Do("wait 2.5");
		Assert.Equal(3f, Play.Get<Animation>("Engine")["Take 001"].speed);
		Assert.Equal(3f, Play.Get<Animation>("Driver")["idle"].speed);

		Play.Do("tap brake");
		// Braking snaps the slider back to its 0.5 middle and flags both engine and wagon.
		Assert.Equal(0.5f, Play.Get<UISlider>("Slider").value);
		Assert.True(Engine.isBrake && Play.Get<TrainSpeedControl>("Wagon").isBrake);
		float speed = Engine.speed;
		Play.Do("wait 0.02");
		// Under brake the speed falls 0.1 per 0.02-second step until it reaches 0.
		Assert.Equal(speed - 0.1f, Engine.speed, 3);
		Play.Do("wait 3");
		Assert.Equal(0f, Engine.speed);
		Assert.False(Play.Get<Animation>("Engine").IsPlaying("Take 001") || Play.Get<Animation>("Driver").IsPlaying("idle"));
	}

	[Fact]
	public void TheReadoutHolds150AtTopSpeed()
	{
		Play.Level("Track1FreeMode");
		Play.Do("wait 0.1", "tap ok", "slider 1", "wait 4");
		for (int i = 0; i < 10; i++)
		{
			Play.Do("wait 0.02");
			// 150 matches the speed-times-15 readout at a speed of 10, and it must not flicker
			// between frames.
			Assert.Equal("150", Play.Get<TextMesh>("Speed").text);
		}
		Play.Do("tap pause", "wait 0.1");
		Assert.Equal("150", Play.Get<TextMesh>("Speed").text);
	}

	[Fact]
	public void ASliderValueOnABandsBoundaryKeepsTheTarget()
	{
		Play.Level("Track1FreeMode");
		Play.Do("wait 0.1", "tap ok", "slider 0.65", "wait 0.1");
		// Each of these slider values keeps the forward target of 4, while 0.15 switches it to -4.
		foreach (string value in new[] { "0.7", "0.55", "0.5", "0.2", "0.05" })
		{
			Play.Do("slider " + value, "wait 0.05");
			Assert.Equal(4f, Engine.limit);
		}
		Play.Do("slider 0.15", "wait 0.05");
		Assert.Equal(-4f, Engine.limit);
	}

	[Fact]
	public void TheHudPausesResumesHonksSwitchesViewsAndLeaves()
	{
		Play.Level("Track1FreeMode", "Engine=1", "Environment=2");
		Play.Do("wait 0.1");
		Assert.True(Play.Get<AudioSource>("Gameplay2").isPlaying);
		Assert.False(Play.Get<AudioSource>("Gameplay").isPlaying || Play.Get<AudioSource>("Gameplay1").isPlaying);
		Play.Do("tap ok", "tap pause");
		Assert.Equal(0f, Time.timeScale);
		// Pausing sets the time scale to 0 and, of these panels, shows only pauseMenu.
		Assert.Equal("pauseMenu", string.Join(" ", new[] { "help", "signal", "crossahead", "crash", "fuel", "pauseMenu", "fuelstationcoming", "fuelendingpanel" }.Where(n => Host.Find(n).activeSelf)));
		Play.Do("tap resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Host.Find("pauseMenu").activeSelf);

		Play.Do("tap horn");
		Assert.True(Play.Get<AudioSource>("Horn1").isPlaying);
		Assert.False(Play.Get<AudioSource>("Horn2").isPlaying);
		// Seven taps step through Camera2 to Camera7 and wrap to Camera1, with exactly one
		// MainCamera-tagged object each time.
		for (int i = 2; i <= 8; i++)
		{
			Play.Do("tap switchcamera");
			Assert.Equal("Camera" + (i == 8 ? 1 : i), GameObject.FindGameObjectsWithTag("MainCamera").Single().name);
		}

		// Restart and home both put the time scale back to 1 before loading.
		Assert.Contains("LoadLevel Track1FreeMode", Play.Do("tap pause", "tap pauserestart"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("LoadLevel MainMenu", Play.Do("wait 0.1", "tap ok", "tap pause", "tap pausehome"));
		Assert.Equal(1f, Time.timeScale);

		Play.Level("Track1FreeMode", "Engine=2");
		Play.Do("wait 0.1", "tap ok", "tap horn");
		Assert.True(Play.Get<AudioSource>("Horn2").isPlaying);
		// The rate panel is turned on by hand so its two buttons can be tapped.
		Run.rate.SetActive(true);
		Play.Do("tap notnow");
		Assert.False(Run.rate.activeSelf);
		Run.rate.SetActive(true);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME, Play.Do("tap rateit"));
		Assert.Equal(1, PlayerPrefs.GetInt("ratedfakhar"));
		Assert.False(Run.rate.activeSelf);
		Assert.Contains("LoadLevel EngineSelection", Play.Do("tap pause", "back"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ButtonsOfAHiddenPanelTakeNoTouch()
	{
		Play.Level("Track1FreeMode");
		// With every panel hidden, none of these taps loads a level, plays the button sound or
		// brakes.
		string o = Play.Do("wait 0.1", "tap resume", "tap pausehome", "tap crashrestart", "tap brake");
		Assert.DoesNotContain("LoadLevel", o);
		Assert.False(Play.Get<AudioSource>("buttonsound").isPlaying || Engine.isBrake);
	}
}
