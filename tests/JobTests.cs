using System;
using System.IO;
using StartApp;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	/// <summary>
	/// The first frame after a Build also sends Start, which is where the wheel colliders are
	/// created.
	/// </summary>
	static void Frames(int n) {
		for (int i = 0; i < n; i++) EngineLoop.Frame();
	}

	[Fact]
	public void StartMakesTheWheelColliders() {
		CarController car = Program.Build("scene2").car;
		Frames(1);
		// Index 3 is the back-left wheel; expected and actual values are listed in the same order.
		WheelCollider c = Program.Colliders()[3];
		Assert.Equal(new[] { 0.25f, 3f, 1000f, 2f, 0.2f, 0.1f }, new[] { c.radius, c.mass, c.suspensionSpring.spring, c.suspensionSpring.damper, c.suspensionDistance, c.sidewaysFriction.stiffness });

		// A fresh Build clears the scene, so Colliders() below finds only this car's four wheels:
		// the front pair is expected at 1.5 and the back pair at BackWheelRadius.
		car = Program.Build("scene2").car;
		car.isTractor = true;
		car.BackWheelRadius = 2f;
		Frames(1);
		Assert.Equal(new[] { 1.5f, 1.5f, 2f, 2f }, Array.ConvertAll(Program.Colliders(), w => w.radius));

		Program.Build("scene2").car.wheelBL = null;
		// Send invokes with DoNotWrapExceptions, so the script's own Exception reaches
		// Assert.Throws instead of a TargetInvocationException.
		Assert.Equal("wheel not connected to script!", Assert.Throws<Exception>(() => Frames(1)).Message);
	}

	[Theory]
	[InlineData(JWheelDrive.Front, true, false)]
	[InlineData(JWheelDrive.Back, false, true)]
	[InlineData(JWheelDrive.All, true, true)]
	public void DrivingTurnsAndBrakesTheWheels(JWheelDrive drive, bool front, bool back) {
		CarController car = Program.Build("scene2").car;
		car.wheelDrive = drive;
		// At 960×640 the wheel's centre is at pixel (170, 170): pressing its top (angle 90) and
		// dragging to its right (angle 0) gives a turn of -90 degrees, which is -0.5 of the
		// 180-degree lock.
		Program.Touch(170, 270, true);
		Program.Touch(270, 170, true);
		Frames(2);
		WheelCollider[] w = Program.Colliders();
		// The drive mode chooses which pairs get positive torque: Front the first two, Back the
		// last two, All four.
		Assert.Equal(new[] { front, front, back, back }, Array.ConvertAll(w, c => c.motorTorque > 0));
		Assert.Equal(new[] { 15f, 15f, 0f, 0f }, Array.ConvertAll(w, c => c.steerAngle));
		Assert.Equal(0f, w[0].brakeTorque);
		car.brakeButton = true;
		Frames(1);
		Assert.Equal(2000f, w[0].brakeTorque);
	}

	[Fact]
	public void WithoutActiveInputTheCarBrakes() {
		CarController car = Program.Build("scene2").car;
		// With an inactive checkForActive, the held steering is expected to give no steer angle
		// and the wheels are expected to brake.
		car.checkForActive = new GameObject("menu") { active = false };
		Program.Touch(170, 270, true);
		Program.Touch(270, 170, true);
		Frames(1);
		Assert.Equal(new[] { 0f, 2000f }, new[] { Program.Colliders()[0].steerAngle, Program.Colliders()[0].brakeTorque });
	}

	[Fact]
	public void AutomaticGearbox() {
		CarController car = Program.Build("scene2").car;
		Frames(1);
		// The stub has no physics, so wheel rpm is set by hand.
		foreach (WheelCollider w in Program.Colliders()) w.rpm = 400;
		Frames(30);
		Assert.Equal(2, car.CurrentGear);

		car = Program.Build("scene2").car;
		car.speed = -1;
		Frames(2);
		Assert.Equal(0, car.CurrentGear);
		Assert.True(Program.Colliders()[0].motorTorque < 0);
		car.speed = 1;
		Frames(10);
		Assert.Equal(1, car.CurrentGear);

		car = Program.Build("scene2").car;
		car.automatic = false;
		Frames(1);
		// These two shifts in the same frame are expected to leave gear 2. After 51 more frames
		// (1.02 s), only one of the two back-to-back downshifts is expected to count, and 6 frames
		// (0.12 s) after that another one reaches 0.
		car.ShiftUp();
		car.ShiftDown();
		Assert.Equal(2, car.CurrentGear);
		Frames(51);
		car.ShiftDown();
		car.ShiftDown();
		Assert.Equal(1, car.CurrentGear);
		Frames(6);
		car.ShiftDown();
		Assert.Equal(0, car.CurrentGear);
	}

	[Fact]
	public void TurningWheelsPlayTheEngineAndCountDistance() {
		CarController car = Program.Build("scene2").car;
		Frames(1);
		foreach (WheelCollider w in Program.Colliders()) w.rpm = 100;
		Frames(50);
		AudioSource audio = (AudioSource)car.GetComponent(typeof(AudioSource));
		Assert.True(car.MotorRunning);
		// Pitch is expected to be 1 at 500 motor rpm and to rise 2.5 per 2000 rpm.
		Assert.Equal(1 + (car.MotorRPM - 500) / 2000 * 2.5f, audio.pitch, 4);
		// 100 rpm on a 0.25 m wheel for one second
		Assert.Equal(100 * 2 * Math.PI * 0.25 / 60, car.TotalDistance, 3);
	}

	[Fact]
	public void DraggingTurnsTheSteeringWheel() {
		Direction wheel = Program.Build("scene2").car.direksiyon;
		Program.Touch(170, 270, true);
		Program.Touch(270, 170, true);
		Assert.Equal(-0.5f, wheel.GetAngle());
		// The drag goes on clockwise: at the bottom (170, 70) the angle reaches -180, which is
		// full lock. The left side (70, 170) would add another -90, but Clamp holds it at -1.
		Program.Touch(170, 70, true);
		Program.Touch(70, 170, true);
		Assert.Equal(-1f, wheel.GetAngle());
		Program.Touch(70, 170, false);
		Assert.Equal(0f, wheel.GetAngle());
	}

	[Fact]
	public void GearButtonFlipsReverse() {
		vites button = Program.Build("scene2");
		// In GUI units (600, 430) lies left of the button's centre at (850, 430), so the press
		// misses it.
		Program.Touch(600, 430, true);
		Program.Touch(600, 430, false);
		Assert.False(button.car.geri);
		Assert.Same(button.ileri, button.vitesstyle.normal.background);
		// The pointer was up in the last frame, so GetMouseButtonDown is true.
		Program.Touch(850, 430, true);
		Assert.True(button.car.geri);
		Assert.Same(button.geri, button.vitesstyle.normal.background);
		Frames(10);
		Assert.True(Program.Colliders()[0].motorTorque < 0);
	}

	[Theory]
	[InlineData("scene2", 0, 0, -243, null, null)]
	[InlineData("scene2", 0, 0, -242, "levelMenu", "sahne3")]
	[InlineData("scene1", 0, 0, -408, "levelMenu", "sahne2")]
	[InlineData("scene3", -221, 0, 0, "levelMenu", "sahne4")]
	[InlineData("scene8", 0, 228, 441, null, null)]
	[InlineData("scene8", 0, 229, 441, "levelMenu", "sahne9")]
	[InlineData("scene10", 0, 0, 4999, "mainMenu", null)]
	public void PastTheLineTheLevelEnds(string level, float x, float y, float z, string asked, string unlock) {
		// The file is deleted first, so File.Exists shows whether this run saved. The rows
		// straddle each finish line: at z -243 scene2 goes on and at -242 it ends; at y 228 scene8
		// goes on and at 229 it ends.
		File.Delete("PlayerPrefs.txt");
		Program.Build(level).car.transform.position = new Vector3(x, y, z);
		Frames(5);
		Assert.Equal(asked, Application.levelAsked);
		Assert.Equal(asked == null ? 0 : 1, StartAppWrapper.adsShown);
		Assert.Equal(unlock != null, File.Exists("PlayerPrefs.txt"));
		if (unlock != null) Assert.Contains(unlock + "=1", File.ReadAllLines("PlayerPrefs.txt"));
	}

	[Fact]
	public void OnlyAnObstacleRestartsTheLevel() {
		GameObject car = Program.Build("scene2").car.gameObject;
		Frames(1);
		EngineLoop.Collide(car, new GameObject("agac"));
		Assert.Equal(new object[] { null, 0 }, new object[] { Application.levelAsked, StartAppWrapper.adsShown });
		// Only the collider named engel is expected to act: agac asks for nothing, while engel
		// asks for index 3, the index Build passes to LoadScene.
		EngineLoop.Collide(car, new GameObject("engel"));
		Assert.Equal(new object[] { 3, 1 }, new object[] { Application.levelAsked, StartAppWrapper.adsShown });
	}
}
