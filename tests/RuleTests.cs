/*
 * Drives the running game through Play scripts of clicks, key presses and waits, then checks three
 * rules: engine sound mixing, road-edge clamping and overtake credit. Every test calls IntoPlay
 * before reading state, and two call ClearTraffic.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Game {

	[Fact]
	public void EngineLayersCrossfadeWhileAcceleratingAndPitchFollowsTheSpeed () {
		IntoPlay ();
		ClearTraffic ();
		BGSound sound = Get<BGSound> ("forSound");
		Play ("key up down", "wait 0.2");
		// A 0.2 s hold should leave speed inside the 10 to 16 band, so the low layers are
		// mid-crossfade.
		Assert.InRange (sound.CurentSpeed, 10, 16);
		// The sound reads the speed before Drive hands it this frame's value: a frame behind.
		Assert.Equal (sound.CurentSpeed / 16, sound.LowAcc.volume, 0.03);
		Assert.Equal (1 - sound.CurentSpeed / 16, sound.LowDicc.volume, 0.03);
		Play ("wait 6");
		// Six more seconds of holding should bring the speed to 40.2.
		Assert.Equal (40.2f, sound.CurentSpeed, 0.01);
		Assert.Equal (sound.CurentSpeed / 80, sound.HighAcc.pitch, 0.001);
		Assert.Equal (sound.CurentSpeed / 16, sound.LowAcc.pitch, 0.001);
		Assert.Equal (sound.CurentSpeed / 80, sound.HighAcc.volume, 0.001);
		Assert.Equal (1 - sound.CurentSpeed / 80, sound.HighDicc.volume, 0.001);
		Play ("key up up", "wait 0.1");
		Assert.Equal ((0f, 0f), (sound.LowAcc.volume, sound.LowDicc.volume));
	}

	[Fact]
	public void CarIsKeptBetweenTheRoadEdgesInBothSteeringModes () {
		Play ("click tiltOnOff");
		IntoPlay ();
		ClearTraffic ();
		Play ("key left down", "wait 1");
		// After the first tiltOnOff click, holding a key for one second stops the car at -2.25 on
		// the left and 3.25 on the right.
		Assert.Equal (-2.25f, Car.position.x, 0.01);
		Play ("key left up", "key right down", "wait 1");
		Assert.Equal (3.25f, Car.position.x, 0.01);
		// Pushing against an edge costs speed down to MinSpeed, never turning the car round.
		Play ("key right up", "wait 1");
		Assert.True (Car.rigidbody.velocity.z >= Car.GetComponent<Drive> ().MinSpeed - 0.01f);
		Play ("click tiltOnOff");
		foreach (var (outside, edge) in new[] { (-4f, -2.25f), (5f, 3.25f) }) {
			// Starting outside either edge, the car must be back at that edge within one second.
			Car.rigidbody.position = new Vector3 (outside, 6, Car.position.z);
			Play ("wait 1");
			Assert.Equal (edge, Car.position.x, 0.01);
		}
	}

	[Fact]
	public void EachVehicleIsCreditedOnceAPassAndAgainOnceMovedAhead () {
		IntoPlay ();
		GameObject[] traffic = GameObject.FindGameObjectsWithTag ("Enemy");
		foreach (GameObject other in traffic.Skip (2))
			Object.Destroy (other);
		Drive drive = Car.GetComponent<Drive> ();
		// Only vehicles 0 and 1 remain, so 1, 0, 1 places vehicle 1 twice, and each placement must
		// raise overTake by one.
		int[] passes = { 1, 0, 1 };
		for (int i = 0; i < passes.Length; i++) {
			MoveTo (traffic[passes[i]], -1.5f, Car.position.z + 5);
			Play ("wait 1.5");
			Assert.Equal (i + 1, drive.overTake);
			if (i == 1)
				Play ("wait 2.5");
		}
	}
}
