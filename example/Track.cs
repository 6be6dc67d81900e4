using UnityEngine;

/// <summary>
/// One layout for every track level. Along x: the engine starts at 10; the reverse zone runs from 20 to
/// 30, the crossing's warning zone from 30 to 48, then the gate at 50; the fuel station's marker is at
/// 60 and its refill zone runs from 70 to 90; the track pieces are 140 long, path1 jumps at 100 and
/// path2 at 240; reversing from 10, path3 jumps back between -20 and -10.
/// </summary>
public static partial class Levels
{
	static void Track()
	{
		// Train_Modified comes first: its script shows the slider each frame, and the TrainSpeedControls,
		// updated after it, hide the slider while the tank refills.
		GameObject train = Obj("Train_Modified", 0, 0);
		phatakScript crossing = train.AddComponent<phatakScript>();
		// The panels are parents of their buttons, so switching a panel on or off shows or hides
		// its buttons. Several panels share the tags "home" and "restart".
		crossing.help = Obj("help", 0, 0);
		Button("ok", 0, 0, crossing.help, "ok");
		crossing.pauseMenu = Obj("pauseMenu", 0, 0);
		Button("resume", 0, 1, crossing.pauseMenu, "resume");
		Button("pausehome", 0, -1, crossing.pauseMenu, "home");
		Button("pauserestart", 0, -3, crossing.pauseMenu, "restart");
		crossing.crash = Obj("crash", 0, 0);
		Button("crashhome", -2, -1, crossing.crash, "home");
		Button("crashrestart", 2, -1, crossing.crash, "restart");
		crossing.fuel = Obj("fuel", 0, 0);
		Button("fuelhome", -2, -1, crossing.fuel, "home");
		Button("fuelrestart", 2, -1, crossing.fuel, "restart");
		crossing.rate = Obj("rate", 0, 0);
		Button("notnow", -2, 1, crossing.rate, "notnow");
		Button("rateit", 2, 1, crossing.rate, "rateit");
		crossing.signal = Obj("signal", 0, 0);
		crossing.cross = Obj("crossahead", 0, 0);
		crossing.fuelstationcoming = Obj("fuelstationcoming", 0, 0);
		crossing.fuelending = Obj("fuelendingpanel", 0, 0);
		crossing.graylight1 = Sprite("graylight1", 5, 4, true);
		crossing.graylight2 = Sprite("graylight2", 5, 3, true);
		crossing.redLight = Sprite("RedLight", 4, 4, true);
		// The red light starts on and the green one off. The tests expect them to swap while the
		// gate is up.
		crossing.greenLight = Sprite("greenLight", 4, 3, false, "green");
		crossing.speed = Obj("Speed", 3, 4);
		crossing.speed.AddComponent<TextMesh>().text = "0";
		crossing.km = Obj("km", 3, 3);
		crossing.slider = Obj("Slider", 6, -4, 0, null, "SpeedControl");
		// The run starts with the slider at 0.5. The tests drive forward with values above it and
		// reverse with 0.15, and expect 0.5 again after the tank runs dry.
		crossing.slider.AddComponent<UISlider>().value = 0.5f;

		GameObject engine = Obj("Engine", 10, 0, 0, null, "Engine");
		BoxCollider body = engine.AddComponent<BoxCollider>();
		body.size = new Vector3(4, 4, 2);
		Animated(engine, "Take 001");
		engine.AddComponent<playTrainRunningAnimation>();
		GameObject driver = Obj("Driver", 0, 1, 0, engine);
		Animated(driver, "idle");
		driver.AddComponent<playTrainRunningAnimation2>();
		GameObject wagon = Obj("Wagon", 5, 0, 0, null, "Wagon");
		GameObject[] models = new GameObject[7];
		// i 0..1 give Engine1 and Engine2 under the engine; i 2..6 give Wagon1..Wagon5 under the
		// wagon.
		for (int i = 0; i < 7; i++) models[i] = i < 2 ? Obj("Engine" + (i + 1), 0, 0, 0, engine) : Obj("Wagon" + (i - 1), 0, 0, 0, wagon);
		// Both get a TrainSpeedControl with the same seven models. The tests read fuel from the
		// engine's and speed from the wagon's.
		foreach (GameObject go in new[] { engine, wagon })
		{
			TrainSpeedControl control = go.AddComponent<TrainSpeedControl>();
			control.Engine1 = models[0];
			control.Engine2 = models[1];
			control.Wagon1 = models[2];
			control.Wagon2 = models[3];
			control.Wagon3 = models[4];
			control.Wagon4 = models[5];
			control.Wagon5 = models[6];
		}

		GameObject hud = Obj("HUDCamera", 0, 0);
		hud.AddComponent<InputScript>().hudCamera = hud.AddComponent<Camera>();
		// Seven cameras, tagged MainCamera, at z -10, -20 … -70.
		for (int i = 1; i <= 7; i++) Obj("Camera" + i, 0, 5, -10 * i, null, "MainCamera").AddComponent<Camera>();
		Button("brake", -6, -4, null, "Brake");
		Button("pause", 6, 4, null, "pause");
		Button("horn", -6, -2, null, "Horn");
		Button("switchcamera", 6, 2, null, "SwitchCamera");
		foreach (string name in new[] { "trainrunning", "fuelsound", "fuelending", "crashsound", "brake1", "brake2", "brake3", "Horn1", "buttonsound", "Gameplay", "Gameplay1", "Gameplay2" })
			Sound(name);
		// Horn2 is the only sound with a tag; the others are found by name.
		Sound("Horn2", "HornSound");

		// Pieces 140 apart: path3 at -140, path1 at 0, path2 at 140.
		GameObject path1 = Obj("path1", 0, 0), path2 = Obj("path2", 140, 0), path3 = Obj("path3", -140, 0);
		Obj("env", 0, 0);
		// Reset points in world x: 100 on path1, 240 on path2, 0 and -140 on path3, and the ends
		// at 140 and 280.
		Obj("ResetPoint", 100, 0, 0, path1);
		Obj("ResetPoint1", 100, 0, 0, path2);
		Obj("ResetPoint2", 140, 0, 0, path3);
		Obj("ResetPoint3", 0, 0, 0, path3);
		Obj("ResetPointend", 140, 0, 0, path1);
		Obj("ResetPoint1end", 140, 0, 0, path2);
		Obj("Reverse", 20, 0, 0, path1);
		Obj("Reverseend", 30, 0, 0, path1);
		// These are at x -20 and -10 in the world, since path3 starts at -140.
		Obj("Reverse1", 120, 0, 0, path3);
		Obj("Reverse1end", 130, 0, 0, path3);
		GameObject station = Obj("FuelStation", 80, 0, 0, null, "fuelstation");
		// FuelEnd lies at world x 70 and FuelStart at 90, so the lower end is named End.
		Obj("FuelEnd", -10, 0, 0, station, "endpoint");
		Obj("FuelStart", 10, 0, 0, station, "startpoint");
		Obj("FuelStationSign", 60, 0, 0, null, "fuelstationcoming");
		// The tests read the needle's z angle and the meter's x scale.
		Obj("FuelNeedle", 0, 0, 0, Obj("FuelMeter", -5, 4));

		Obj("cross", 30, 0);
		Obj("crossend", 48, 0);
		GameObject gate = Obj("Gate", 50, 1.5f, -3, null, "phatak");
		gate.transform.eulerAngles = new Vector3(358, 0, 0);
		// The arm box spans local z 0..6 from the pivot. Lowered, at 358°, it reaches from z -3 to
		// about 3, across the track at z 0. Turned to 270° about x, local z points up.
		BoxCollider arm = gate.AddComponent<BoxCollider>();
		arm.isTrigger = true;
		arm.center = new Vector3(0, 0, 3);
		arm.size = new Vector3(0.4f, 0.4f, 6);
		gate.AddComponent<phatakcrash>();
		// The tests expect break1 to play when the last life is lost.
		Animated(Obj("SignalPole", 50, 0, -4, null, "phataksingh"), "break1");
		Obj("Road", 50, 0, 0, null, "polySurface492");
		// The ticket starts shown; the tests expect it hidden after a lost life.
		Sprite("Ticket", -4, 4, true);
	}
}
