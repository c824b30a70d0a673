// The example: plays the engine's part for one level. It builds scene2's objects as the scene
// file would, runs frames through the stand-in's loop and prints what the scripts did.
using System;
using System.Linq;
using StartApp;
using UnityEngine;

public static class Program {
	// A level's scene, as its file and the inspector set it up. Returns the gear button, which
	// holds the car, which holds the steering wheel.
	public static vites Build(string level) {
		// The build's level list isn't known here: 3 stands for this level's index.
		EngineLoop.LoadScene(level, 3);
		StartAppWrapper.adsShown = 0;
		Screen.width = 960;
		Screen.height = 640;
		GameObject car = new GameObject("car");
		car.transform.position = new Vector3(0, 0, -300);
		car.AddComponent(typeof(Rigidbody));
		car.AddComponent(typeof(AudioSource));
		CarController c = (CarController)car.AddComponent(typeof(CarController));
		c.speed = 1;
		c.wheelFR = Wheel(car, 0.8f, 1.2f);
		c.wheelFL = Wheel(car, -0.8f, 1.2f);
		c.wheelBR = Wheel(car, 0.8f, -1.2f);
		c.wheelBL = Wheel(car, -0.8f, -1.2f);
		c.direksiyon = (Direction)new GameObject("direksiyon").AddComponent(typeof(Direction));
		c.direksiyon.direksiyonResmi = new Texture2D(1, 1);
		car.AddComponent(typeof(finishScript));
		car.AddComponent(typeof(gameOver));
		vites v = (vites)new GameObject("vites").AddComponent(typeof(vites));
		v.car = c;
		v.ileri = new Texture2D(1, 1);
		v.geri = new Texture2D(1, 1);
		v.vitesstyle = new GUIStyle();
		return v;
	}

	static Transform Wheel(GameObject car, float x, float z) {
		Transform t = new GameObject("wheel").transform;
		t.parent = car.transform;
		t.localPosition = new Vector3(x, 0, z);
		return t;
	}

	// The colliders CarController.Start made, in its order FR, FL, BR, BL.
	public static WheelCollider[] Colliders() {
		return EngineLoop.objects.Select(o => o.GetComponent(typeof(WheelCollider)) as WheelCollider).Where(w => w != null).ToArray();
	}

	// One frame with the pointer at (x, y) screen pixels from the bottom left, held or not.
	public static void Touch(float x, float y, bool held) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseHeld = held;
		EngineLoop.Frame();
	}

	static void Main() {
		Console.WriteLine("sahne3 unlocked by an earlier run: " + PlayerPrefs.GetInt("sahne3"));
		vites button = Build("scene2");
		CarController car = button.car;
		// The wheel's centre is at (170, 170) pixels: press its top and drag a quarter turn clockwise.
		Touch(170, 270, true);
		Touch(270, 170, true);
		Touch(270, 170, true);
		WheelCollider[] wheels = Colliders();
		Console.WriteLine("wheel angle " + car.direksiyon.GetAngle() + ", front steer angle " + wheels[0].steerAngle);
		Touch(270, 170, false);
		float rpm = 0;
		for (int frame = 1; Application.levelAsked as string == null && frame < 3000; frame++) {
			// The gear button's centre is at (850, 430) pixels: press it at frames 100 and 150.
			Touch(850, 430, frame == 100 || frame == 150);
			if (frame == 100 || frame == 150) Console.WriteLine("gear button pressed");
			if (frame == 200) {
				EngineLoop.Collide(car.gameObject, new GameObject("engel"));
				Console.WriteLine("hit engel: level asked " + Application.levelAsked + ", ads shown " + StartAppWrapper.adsShown);
				// The stand-in loads no level: drive on.
				Application.levelAsked = null;
			}
			// The physics: driven torque spins the wheels, which carry the car.
			rpm += wheels[0].motorTorque * 0.01f;
			foreach (WheelCollider w in wheels) w.rpm = rpm;
			float v = rpm * 2 * Mathf.PI * wheels[0].radius / 60;
			car.rigidbody.velocity = new Vector3(0, 0, v);
			car.transform.position += new Vector3(0, 0, v * Time.fixedDeltaTime);
			if (frame % 25 == 0) {
				Console.WriteLine("z " + car.transform.position.z + ", gear " + car.CurrentGear + ", motor RPM " + car.MotorRPM + ", driven torque " + wheels[0].motorTorque + ", geri " + car.geri);
			}
		}
		Console.WriteLine("level asked " + Application.levelAsked + ", sahne3 saved " + PlayerPrefs.GetInt("sahne3") + ", ads shown " + StartAppWrapper.adsShown);
	}
}
