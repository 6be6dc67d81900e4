/*
 * Drives the menu levels (MainMenu, EnvironmentSelection, WagonSelection, EngineSelection) through
 * Play and checks what the commands print, the prefs that get saved and where objects end up. Each
 * Play.Level call clears the prefs and rebuilds the level. Play.Do returns everything printed
 * since then, so a later check also sees the earlier output. Carousel tests pair each tap with a
 * wait of about a second so that its slide can finish before the next tap.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuButtonsPlayTheClickThenAct()
	{
		Play.Level("MainMenu");
		SpriteRenderer loading = Play.Get<SpriteRenderer>("Loading");
		string o = Play.Do("tap rateus");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME, o);
		Assert.True(Play.Get<AudioSource>("buttonsound").isPlaying);
		Assert.Contains("OpenURL " + AdNetworkID_Android.MORE_APPS_URL, Play.Do("tap moreapps"));
		// LoadLevel only takes effect at the end of a frame. Up belongs to EnvironmentSelection,
		// so finding it shows that the tap's command ran that frame.
		Assert.Contains("LoadLevel EnvironmentSelection", Play.Do("tap play"));
		Assert.True(loading.enabled);
		Assert.NotNull(Host.Find("Up"));
	}

	[Fact]
	public void TheAdSdkIsConfiguredOnceAndToldOfTheQuit()
	{
		Play.Level("MainMenu");
		// The back key on EnvironmentSelection returns to MainMenu, so the menu starts twice. The
		// ad configuration must still be sent once, and only the interstitial request repeats.
		string o = Play.Do("wait 0.05", "tap play", "back", "wait 0.05", "quit");
		Assert.Single(Regex.Matches(o, "ads: setConfig com.lorvoza.steam.train.simulator"));
		Assert.Contains("ads: init null", o);
		Assert.Equal(2, Regex.Matches(o, "ads: getInterestitial GamePlay1").Count);
		// Console.WriteLine ends lines with \r\n on some systems, so the output is normalised
		// before comparing.
		Assert.EndsWith("ads: onApplicationQuit\n", o.Replace("\r", ""));
		Assert.True(SelteMex.MelrovikAds.melrovikAdsSdk_initialized);
	}

	[Fact]
	public void TheBackKeyShowsTheExitDialog()
	{
		Play.Level("MainMenu");
		Assert.Contains("android: com.unity.exitdialog.MainActivity.CreateExitDialog", Play.Do("wait 0.05"));
		Assert.Contains("android: com.unity.exitdialog.MainActivity.ShowExitDialog", Play.Do("back"));
	}

	[Fact]
	public void TheTrainStopsAnnouncesAndLeavesWhileTheWalkerIdles()
	{
		Play.Level("MainMenu");
		Transform train = Host.Find("Train_Modified").transform;
		// This is a timeline from the level start. At 1.1 s the train has almost stopped near x
		// 25, at 9.1 s it stands at x 27 with its animation off, at 12.1 s the announcement plays,
		// and by 19.1 s it has moved off again.
		Play.Do("wait 1.1");
		Assert.InRange(train.position.x, 25f, 25.1f);
		Play.Do("wait 3");
		Assert.Equal(279.5f, Host.Find("ch-1").transform.position.z, 2);
		Assert.True(Play.Get<Animation>("ch-1").IsPlaying("idle"));
		Play.Do("wait 5");
		Assert.Equal(27f, train.position.x, 1);
		Assert.False(Play.Get<Animation>("Train_Modified").IsPlaying("Take 001"));
		Play.Do("wait 3");
		Assert.True(Play.Get<AudioSource>("Anouncment").isPlaying);
		Play.Do("wait 7");
		Assert.True(train.position.x > 27.1f);
		Assert.True(Play.Get<Animation>("Train_Modified").IsPlaying("Take 001"));
		// Setting the train past the end of its run is expected to send it back to x 10 within one
		// frame.
		train.position = new Vector3(50.5f, 0, 290);
		Play.Do("wait 0.02");
		Assert.Equal(10f, train.position.x, 1);
	}

	[Fact]
	public void EnvironmentSelectionSavesTheChoiceAndLoadsItsTrack()
	{
		Play.Level("EnvironmentSelection");
		// The banner request and the interstitial request are expected next to each other, in that
		// order.
		Assert.Contains("ads: getBanner MainMenu TopLeft True\nads: getInterestitial MainMenu", Play.Do("wait 0.05").Replace("\r", ""));
		// One tap on each of Up, Up1 and Up2 moves every carousel one step from its first entry,
		// so all three saved choices read 2. Height 7 is where an entry that is not shown is kept.
		Play.Do("tap Up", "wait 1", "tap Up1", "wait 1", "tap Up2", "wait 1");
		Assert.Equal(-0.84f, Host.Find("city").transform.position.y, 3);
		Assert.Equal(7f, Host.Find("desert").transform.position.y, 3);
		Assert.Equal(-1.509139f, Host.Find("E2").transform.position.y, 3);
		Assert.Equal(-1.006681f, Host.Find("W2").transform.position.y, 3);
		Assert.Equal(new[] { 2, 2, 2 }, new[] { PlayerPrefs.GetInt("Environment"), PlayerPrefs.GetInt("Engine"), PlayerPrefs.GetInt("Wagon") });
		SpriteRenderer loading = Play.Get<SpriteRenderer>("Loading");
		// The banners are destroyed before the load is requested. Free mode is saved as GameMode
		// 1.
		Assert.Contains("ads: destroyBanners\nLoadLevel Track3FreeMode", Play.Do("tap free").Replace("\r", ""));
		Assert.True(loading.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));

		Play.Level("EnvironmentSelection");
		Assert.Contains("ads: destroyBanners\nLoadLevel MainMenu", Play.Do("wait 0.05", "tap back").Replace("\r", ""));
		Play.Level("EnvironmentSelection");
		// The device back key ("back") and the on-screen back button lead to the same MainMenu
		// load.
		Assert.Contains("LoadLevel MainMenu", Play.Do("wait 0.05", "back"));
	}

	[Fact]
	public void CarouselsStopAtTheirEndsAndHideTheirArrows()
	{
		Play.Level("EnvironmentSelection");
		// Down on the first entry still saves 1. Three Ups from 1 stop at 3, and at that end the
		// Up arrow loses both its sprite and its collider.
		Play.Do("wait 0.05", "tap Down", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Environment"));
		Play.Do("tap Up", "wait 1", "tap Up", "wait 1", "tap Up", "wait 1");
		Assert.Equal(3, PlayerPrefs.GetInt("Environment"));
		Assert.Contains("sprite=off collider=off", Play.Show("Up"));
		Play.Do("tap Down", "wait 1");
		Assert.Contains("sprite=on collider=on", Play.Show("Up"));
		Assert.Contains("sprite=on collider=on", Play.Show("Down"));
		for (int i = 0; i < 5; i++) Play.Do("tap Up2", "wait 1");
		Assert.Equal(5, PlayerPrefs.GetInt("Wagon"));
		Assert.Contains("sprite=off", Play.Show("Up2"));
		for (int i = 0; i < 4; i++) Play.Do("tap Down2", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Wagon"));
		Assert.Contains("sprite=off", Play.Show("Down2"));
		Assert.Contains("sprite=on", Play.Show("Up2"));
		// Down and Down2 come 0.1 s into the slides started by Up and Up2, so they are dropped.
		// The entries that Up and Up2 moved to stay shown, while city and W2 are kept at height 7.
		Play.Do("tap Up2", "wait 1", "tap Up", "tap Up2", "wait 0.1", "tap Down", "tap Down2", "wait 1.5");
		Assert.Equal(new[] { 7f, -0.84f, 7f, -1.006681f }, new[] { "city", "jungle", "W2", "W3" }.Select(n => Host.Find(n).transform.position.y));
	}

	[Fact]
	public void WagonSelectionSlidesSavesAndReloads()
	{
		Play.Level("WagonSelection");
		// Next slides the shown wagon out to x 10 and the following one in to x 0. Back slides the
		// previous one in from x -10.
		Play.Do("wait 0.05", "tap next", "wait 1");
		Assert.Equal(new Vector3(10, 0, 0), Host.Find("W1").transform.position);
		Assert.Equal(Vector3.zero, Host.Find("W2").transform.position);
		Play.Do("tap next", "wait 1", "tap back", "wait 1");
		Assert.Equal(Vector3.zero, Host.Find("W2").transform.position);
		Assert.Equal(-10f, Host.Find("W3").transform.position.x);
		Assert.Contains("LoadLevel EngineSelection", Play.Do("tap select"));
		Assert.Equal(2, PlayerPrefs.GetInt("Wagon"));
		Play.Level("WagonSelection");
		// On WagonSelection the back key reloads the same level.
		Assert.Contains("LoadLevel WagonSelection", Play.Do("wait 0.05", "back"));
		// Back pressed 0.1 s into a slide is ignored, so W3 ends at the centre.
		Play.Do("tap next", "wait 1", "tap next", "wait 0.1", "tap back", "wait 1.5");
		Assert.Equal(Vector3.zero, Host.Find("W3").transform.position);
	}

	[Fact]
	public void APressAtACarouselsEndIsDropped()
	{
		Play.Level("WagonSelection");
		// Back on the first wagon, or next on the second engine, is a press at the carousel's end
		// and does nothing.
		Play.Do("wait 0.05", "tap back", "wait 1", "tap next", "wait 1");
		Assert.Equal(Vector3.zero, Host.Find("W2").transform.position);
		Play.Level("EngineSelection");
		Play.Do("wait 0.05", "tap next", "wait 1", "tap next", "wait 1", "tap back", "wait 1");
		Assert.Equal(Vector3.zero, Host.Find("W1").transform.position);
		Assert.Equal(-10f, Host.Find("W2").transform.position.x);
	}

	[Fact]
	public void EngineSelectionSavesTheEngineAndStartsTheMode()
	{
		Play.Level("EngineSelection", "Environment=2");
		Play.Do("wait 0.05", "tap next", "wait 1", "tap select");
		Assert.Equal(2, PlayerPrefs.GetInt("Engine"));
		// Select swaps the carousel's buttons for the two mode buttons.
		Assert.True(Host.Find("free").activeSelf && Host.Find("challenge").activeSelf);
		Assert.False(Host.Find("next").activeSelf || Host.Find("back").activeSelf || Host.Find("select").activeSelf);
		Assert.Contains("LoadLevel Track3FreeMode", Play.Do("tap free"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
		Play.Level("EngineSelection");
		Assert.Contains("LoadLevel EnvironmentSelection", Play.Do("wait 0.05", "back"));
		Play.Level("EngineSelection");
		// W1 is set 0.4 short of the x 10 that a next slide ends at, so 0.1 s after next the
		// select is expected to save engine 2.
		Host.Find("W1").transform.position = new Vector3(9.6f, 0, 0);
		Play.Do("tap next", "wait 0.1", "tap select");
		Assert.Equal(2, PlayerPrefs.GetInt("Engine"));
	}

	[Fact]
	public void EachEnvironmentLoadsItsOwnTrack()
	{
		// The track for each Environment value differs between the two screens. For example,
		// Environment 2 loads Track3FreeMode from either screen and Track3TimeChallenge for the
		// challenge, while Environment 1 loads temp from EnvironmentSelection but Track1FreeMode
		// from EngineSelection.
		string[] free = { "temp", "Track3FreeMode", "Track2FreeMode" }, track = { "Track1", "Track3", "Track2" };
		for (int env = 1; env <= 3; env++)
		{
			Play.Level("EnvironmentSelection", "Environment=" + env);
			// The carousel is tapped up to match the preset pref, so that the free tap saves the
			// same choice.
			for (int i = 1; i < env; i++) Play.Do("tap Up", "wait 1");
			Assert.Contains("LoadLevel " + free[env - 1], Play.Do("tap free"));
			Play.Level("EngineSelection", "Environment=" + env);
			Assert.Contains("LoadLevel " + track[env - 1] + "FreeMode", Play.Do("wait 0.05", "tap select", "tap free"));
			Play.Level("EngineSelection", "Environment=" + env);
			Assert.Contains("LoadLevel " + track[env - 1] + "TimeChallenge", Play.Do("wait 0.05", "tap select", "tap challenge"));
			Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
		}
	}
}
