/*
 * Drives the whole program as a player would: Play starts a level, then text commands tap screen
 * points, hold or release named buttons, press keys, wait a number of seconds or move named
 * objects. Each test then checks what the engine recorded: Engine.log lines, the styles in
 * Engine.drawn, components looked up by object name, the loaded level, Time.timeScale and
 * PlayerPrefs. Rules reuses Play, Get, Drew and Loads through a static import.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
	// Starts the player on a level and types the commands, as a user does.
	internal static void Play(string level, params string[] commands)
	{
		// Begin comes first so the commands act on the new level; the same calls can follow later
		// through Program.Command, as most tests do.
		Program.Begin(level);
		foreach (string command in commands)
		{
			Program.Command(command);
		}
	}

	/// <summary>
	/// Looks up the object by name, then the first component of that type; a missing component
	/// gives null.
	/// </summary>
	internal static T Get<T>(string name) where T : Component { return Engine.Named(name).GetComponent<T>(); }

	internal static bool Drew(string style) { return Engine.drawn.Any(d => d.style == style); }

	/// <summary>
	/// Counts exact log lines, so the first load counts one: a level started and restarted once
	/// gives 2.
	/// </summary>
	internal static int Loads(string level) { return Engine.log.Count(line => line == "level: " + level); }

	[Fact]
	public void MoviesPlayThenTheirLevelsAreAskedFor()
	{
		Play(null);
		Assert.Contains("movie: OpeningTrailer.mp4", Engine.log);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Play("Cell");
		Assert.Contains("movie: YourMoive.mp4", Engine.log);
		Assert.Contains(Engine.log, line => line.Contains("'sceneFlickAR_splash'"));
	}

	[Fact]
	public void MenuStartLoadsTheMissionTwoSecondsAfterTheEngineSound()
	{
		// A second press during the wait starts nothing more.
		Play("MainMenu", "tap 512 640", "tap 512 640", "wait 1.96");
		Assert.Single(Engine.log, "sound: tractor startup");
		// At 1.96 s the switch has not happened, and 0.02 s more is past it, so the load is pinned
		// to that last step; longer frames or a later timer start would move it.
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Drew("start"));

		Program.Command("wait 0.02");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Empty(Engine.drawn);
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		Play("MainMenu", "tap 100 640", "tap 900 640");
		// Assert.Equal compares sequences, so the two pages must be opened in tap order and no
		// other url logged.
		Assert.Equal(new[] { "url: https://play.google.com/store/apps/details?id=com.examplestudio.SupplyManiaGasolineTank", "url: https://www.facebook.com/ExampleStudio" }, Engine.log.Where(l => l.StartsWith("url")));

		Play("Ending", "tap 500 500", "tap 500 640");
		Assert.Contains("url: https://www.facebook.com/ExampleStudio", Engine.log);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void QuitDialogOpensOnEscapeClosesOnNoAndQuitsOnYes()
	{
		Play("MainMenu", "key Escape");
		Assert.True(Drew("window"));
		Program.Command("tap 600 460");
		// A step runs before the check, so the drawn list comes from a frame after the tap on No.
		Program.Command("wait 0.02");
		Assert.False(Drew("window"));
		Assert.False(Engine.quit);

		Program.Command("key Escape");
		Program.Command("tap 400 460");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void GasAndSteeringReachTheWheels()
	{
		Play("Level1", "hold Gas Pad", "hold SteerRight", "wait 0.1");
		foreach (string wheel in new[] { "front right", "front left", "back right", "back left" })
		{
			Assert.Equal(280f, Get<WheelCollider>(wheel + " collider").motorTorque, 3);
		}
		Assert.Equal(4.8f, Get<WheelCollider>("front left collider").steerAngle, 3);

		// The wheel sits one radius above the ground under its collider.
		Assert.Equal(new Vector3(-0.9f, 0.4f, 1.4f).ToString(), Engine.Named("front left wheel").transform.position.ToString());
	}

	[Fact]
	public void BoostRaisesTorqueWithSoundThenFallsBack()
	{
		Play("Level1", "hold BoostButton", "wait 0.06");
		// Car.maxTorque is static, so it is read without an instance and keeps its value past the
		// level; the check after 4.1 s shows it back at 14000.
		Assert.Equal(15000f, Car.maxTorque);
		Program.Command("wait 0.2");
		Assert.Single(Engine.log, "sound: boost sound");

		Program.Command("release BoostButton");
		Program.Command("wait 4.1");
		Assert.Equal(14000f, Car.maxTorque);
	}

	[Fact]
	public void ConnectPadHitchesAndUnhitchesTheTrailer()
	{
		Play("Level1", "move guide 0 0.8 -2.5", "hold Connect Pad", "wait 1", "release Connect Pad", "wait 0.02");
		GameObject guide = Engine.Named("guide");
		Assert.True(guide.rigidbody.isKinematic);
		Assert.Same(Engine.Named("hook").transform, guide.transform.parent);
		Assert.Equal("connected", Get<GUITexture>("Connect Pad").texture.name);
		Assert.False(Engine.Named("arrow").activeSelf);

		Program.Command("move car 0 1 5");
		// No frame runs after the move: the guide's position is worked out from its parents when
		// read, so being a child of the hook carries it along with the car.
		Assert.Equal(2.7f, guide.transform.position.z, 3);

		Program.Command("hold Connect Pad");
		Program.Command("wait 0.1");
		Assert.False(guide.rigidbody.isKinematic);
		Assert.Null(guide.transform.parent);
		Assert.Equal("disconnected", Get<GUITexture>("Connect Pad").texture.name);
		Assert.True(Engine.Named("arrow").activeSelf);
	}

	[Fact]
	public void CrashShowsTheBannerCutsThrottleAndRestarts()
	{
		Play("Level1", "hold Gas Pad", "wait 0.1", "move car -6 1 10", "wait 0.1");
		Assert.True(Drew("crashed"));
		Assert.Equal(0f, Get<WheelCollider>("back left collider").motorTorque);

		Program.Command("wait 3");
		Assert.Equal(2, Loads("Level1"));
	}

	[Fact]
	public void CrateOffTheTrailerLosesTheCargo()
	{
		// The ad flag is static and outlives earlier tests, so it is cleared first for the true
		// below to mean anything.
		AndroidGoogleAdsExample.isfullScreenAdShow = false;
		Play("Level1", "move crate1 6 0.6 10", "wait 0.02");
		Assert.True(Drew("cargolost"));
		Assert.True(AndroidGoogleAdsExample.isfullScreenAdShow);
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsThenRunsOut()
	{
		Play("Level1");
		Get<Game>("game").timeLeft = 61.5f;
		Program.Command("wait 0.02");
		// After the 0.02 s step about 61.48 s remain: one minute and one whole second, shown as
		// 01:01.
		Assert.Contains(Engine.drawn, d => d.style == "time" && d.text == "01:01");

		Get<Game>("game").timeLeft = 0.05f;
		Program.Command("hold Gas Pad");
		// With 0.05 s left, the 0.1 s wait runs the clock out while Gas Pad is held, and throttle
		// is cut as on a crash.
		Program.Command("wait 0.1");
		Assert.True(Drew("outoftime"));
		Assert.Equal(0f, Get<WheelCollider>("back left collider").motorTorque);
		Program.Command("wait 3");
		Assert.Equal(2, Loads("Level1"));
	}

	[Fact]
	public void ParkingBothCompletesTheMissionAndScores()
	{
		Play("Level1", "move car 10 1 0", "move guide 20 0.8 -3", "wait 0.1");
		Assert.True(Drew("cpark") && Drew("tpark") && Drew("clear"));

		Program.Command("wait 2");
		Program.Command("tap 500 400");
		Program.Command("wait 3.1");
		Assert.Equal(10, PlayerPrefs.GetInt("Score"));
		Assert.Equal(2, Loads("Level1"));

		Play("Level2", "move car 10 1 0", "move guide 20 0.8 -3", "wait 0.1");
		// On Level2 the same parking loads Ending within the 0.1 s wait, with no taps.
		Assert.Equal("Ending", Application.loadedLevelName);
	}

	[Fact]
	public void RestartKeyAndButtonReloadTheLevel()
	{
		Play("Level1", "key R", "tap 950 30");
		// The key and the button each reload, so the first load plus two gives 3.
		Assert.Equal(3, Loads("Level1"));

		// From the pause menu, the level restarts running.
		Program.Command("tap 800 30");
		Program.Command("tap 950 30");
		Assert.Equal(4, Loads("Level1"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseResumesAndGoesToTheMenu()
	{
		Play("Level1", "tap 800 30");
		// Tap 800 30 pauses with timeScale 0; Resume and the menu button below must each set it
		// back to 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Engine.Named("pause plane").activeSelf);

		Program.Command("tap 100 330");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Engine.Named("pause plane").activeSelf);

		Program.Command("tap 800 30");
		Program.Command("tap 100 400");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MirrorCamerasWindscreenAndHelpText()
	{
		Play("Level1", "move car 0 1 40", "wait 1");
		Assert.True(Get<SmoothFollow>("Main Camera").enabled);
		Assert.True(Engine.Named("Main Camera").transform.position.z > 20);

		Program.Command("tap 700 30");
		Program.Command("tap 600 30");
		Program.Command("speed car 0 0 4");
		Program.Command("wait 0.02");
		Assert.True(Engine.Named("mirror").activeSelf);
		Assert.True(Engine.Named("orbit camera").activeSelf);
		Assert.False(Engine.Named("Main Camera").activeSelf);
		Assert.Equal(0.3f, Get<Renderer>("windscreen").material.color.a, 3);

		Assert.True(Engine.Named("help text").activeSelf);
		Program.Command("wait 4");
		Assert.False(Engine.Named("help text").activeSelf);
	}

	[Fact]
	public void HookOpensTheGate()
	{
		Play("Level1", "wait 0.02");
		Assert.False(Get<Animator>("gate").enabled);
		Program.Command("move car 0 1 20.3");
		Program.Command("wait 0.02");
		Assert.True(Get<Animator>("gate").enabled);
	}

	class Probe : Singletone<Probe> { }

	[Fact]
	public void LibraryCalls()
	{
		Play("Ending");
		string png = Path.GetTempFileName();
		File.WriteAllBytes(png, new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 3, 0, 0, 0, 2 });
		WWWTextureLoader loader = WWWTextureLoader.Create();
		CEvent loaded = null;
		bool told = false;
		// Two listeners, one taking the event and one not, must both be called for a single load.
		loader.addEventListener("loaded", e => loaded = e);
		loader.addEventListener("loaded", () => told = true);
		loader.LoadTexture("file://" + png);
		// Frames take no time here, and the file is read as it would be on a device: wait up to 5 s.
		SpinWait.SpinUntil(() => { Engine.Step(); return loaded != null; }, 5000);
		// If 5 s pass with nothing loaded, SpinUntil returns false without failing, and
		// Assert.True(told) is what catches it.
		Assert.True(told);
		Assert.Equal("loaded", loaded.name);
		Assert.Equal(3, ((Texture2D) loaded.data).width);
		Assert.Equal(2, ((Texture2D) loaded.data).height);

		TwitterStatus status = new TwitterStatus(new Dictionary<string, object> { { "text", "parked" }, { "geo", "52.5,13.4" } });
		Assert.Equal("parked", status.text);
		Assert.Equal("52.5,13.4", status.geo);
		// The expected JSON keeps the dictionary's insertion order.
		Assert.Equal("{\"text\":\"parked\",\"geo\":\"52.5,13.4\"}", status.rawJSON);

		Probe probe = Probe.instance;
		Assert.Equal("Probe", probe.gameObject.name);
		Assert.Same(probe, Probe.instance);
		Assert.False(Probe.IsDestroyed);
		// The tap leaves Ending for MainMenu, as in LinksOpenTheirPages, and the level's objects,
		// the object holding the Probe among them, are destroyed with it.
		Program.Command("tap 500 640");
		Assert.True(Probe.IsDestroyed);
	}
}
