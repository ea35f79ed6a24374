/*
 * Checks finer game rules than Jobs, with the same command-driven runs and the Jobs helpers; Back
 * and Steer read the back-left wheel's torques and the front-left wheel's steer angle.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Jobs;

public class Rules
{
	static WheelCollider Back() { return Get<WheelCollider>("back left collider"); }

	static float Steer() { return Get<WheelCollider>("front left collider").steerAngle; }

	[Fact]
	public void BrakePadBrakesWhileMovingAndReversesAtStandstill()
	{
		// Speed is set and a step runs before the pad is held, so the pad meets a car already
		// moving, then one already stopped.
		Play("Level1", "speed car 0 0 3", "wait 0.04", "hold Brake Pad", "wait 0.06");
		Assert.Equal(1000f, Back().brakeTorque);
		Assert.Equal(0f, Back().motorTorque);

		Program.Command("release Brake Pad");
		Program.Command("speed car 0 0 0");
		Program.Command("wait 0.04");
		Program.Command("hold Brake Pad");
		Program.Command("wait 0.06");
		Assert.Equal(0f, Back().brakeTorque);
		// At standstill the same pad drives backward with the gas torque, negated.
		Assert.Equal(-280f, Back().motorTorque, 3);
	}

	[Fact]
	public void SteeringSnapsAtMaxAngleAndEasesBackToZero()
	{
		Play("Level1", "hold SteerLeft", "wait 1");
		Assert.Equal(-30f, Steer());

		// Back toward straight a step at a time, never past it.
		Program.Command("release SteerLeft");
		Program.Command("wait 0.2");
		Assert.InRange(Steer(), -29f, -1f);
		// Fifty more steps of 0.02 s add one second, and each is checked so no overshoot past zero
		// slips by.
		for (int i = 0; i < 50; i++)
		{
			Program.Command("wait 0.02");
			Assert.True(Steer() <= 0);
		}
		Assert.Equal(0f, Steer());
	}

	[Fact]
	public void HitchOnlyWithinPointThreeOfTheHook()
	{
		// The two placements, 0.1 apart along z, fall on either side of the 0.3 limit the test
		// name gives.
		Play("Level1", "move guide 0 0.8 -2.65", "hold Connect Pad", "wait 0.1", "release Connect Pad", "wait 0.02");
		Assert.False(Engine.Named("guide").rigidbody.isKinematic);

		Program.Command("move guide 0 0.8 -2.55");
		Program.Command("hold Connect Pad");
		Program.Command("wait 0.1");
		Assert.True(Engine.Named("guide").rigidbody.isKinematic);
	}

	// The car crashes on "wall" but not "garadge"; the trailer the other way round.
	[Theory]
	[InlineData("car", "wall", true)]
	[InlineData("car", "garadge", false)]
	[InlineData("guide", "wall", false)]
	[InlineData("guide", "garadge", true)]
	public void CrashTags(string mover, string tag, bool crashes)
	{
		Play("Level1");
		// Only the wall's tag changes between cases, so the result rests on the tag alone.
		Engine.Named("wall").tag = tag;
		Program.Command("move " + mover + " -6 0.8 " + (mover == "car" ? 10 : 16));
		Program.Command("wait 0.04");
		Assert.Equal(crashes, Drew("crashed"));
	}

	[Fact]
	public void MissionCompleteNeedsBothCarAndTrailerParked()
	{
		Play("Level1", "move car 10 1 0", "wait 0.1");
		Assert.True(Get<Game>("game").carParked);
		Assert.False(Drew("clear"));

		Program.Command("move car 0 1 0");
		Program.Command("move guide 20 0.8 -3");
		Program.Command("wait 0.1");
		Assert.True(Get<Game>("game").trailerParked);
		Assert.False(Get<Game>("game").carParked);
		Assert.False(Drew("clear"));
	}

	[Fact]
	public void ParkedNeedsFourCarSensorsFiveTrailerSensorsAndUnderHalfAKilometrePerHour()
	{
		// One car sensor and one trailer sensor are moved away from their spots, so even with car
		// and trailer in place neither counts as parked.
		Play("Level1", "move car 10 1 0", "move guide 20 0.8 -3", "move carsensor 0 1 0", "move sensor 0 1 0", "wait 0.04");
		Assert.False(Get<Game>("game").carParked);
		Assert.False(Get<Game>("game").trailerParked);

		// Taken as metres per second, 0.15 is 0.54 km/h, just over half a kilometre per hour, and
		// 0.1 is 0.36 km/h, under it.
		Play("Level1", "move car 10 1 0", "speed car 0 0 0.15", "wait 0.04");
		Assert.False(Get<Game>("game").carParked);
		Program.Command("speed car 0 0 0.1");
		Program.Command("wait 0.04");
		Assert.True(Get<Game>("game").carParked);
	}

	[Fact]
	public void NextMissionWaitsForItsButtonBeforeTheScoreMoves()
	{
		Play("Level1", "move car 10 1 0", "move guide 20 0.8 -3", "wait 5.2");
		Assert.True(Drew("nextMissionScreen"));
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		// Without the button the screen stays up: no score and no reload after 5.2 s.
		Assert.Equal(1, Loads("Level1"));
	}

	[Fact]
	public void PauseStopsTheTimerAndTheBoost()
	{
		Play("Level1", "tap 800 30");
		float left = Get<Game>("game").timeLeft;
		Program.Command("hold BoostButton");
		Program.Command("wait 1");
		// While paused, neither the timer nor the held boost moves over a whole second.
		Assert.Equal(left, Get<Game>("game").timeLeft);
		Assert.Equal(14000f, Car.maxTorque);
	}

	[Fact]
	public void TwitterStatusWithoutTextOrGeoGivesEmptyStrings()
	{
		TwitterStatus status = new TwitterStatus(new Dictionary<string, object> { { "id", 7 } });
		Assert.Equal("", status.text);
		Assert.Equal("", status.geo);
		// Missing keys give empty strings, not null, and rawJSON writes the number without quotes.
		Assert.Equal("{\"id\":7}", status.rawJSON);
	}
}
