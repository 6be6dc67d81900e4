using UnityEngine;

/// <summary>The menu levels' layouts.</summary>
public static partial class Levels
{
	static GameObject Sound(string name, string tag = null)
	{
		GameObject go = Obj(name, 0, 0, 0, null, tag);
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Sprite(string name, float x, float y, bool on, string tag = null)
	{
		GameObject go = Obj(name, x, y, 0, null, tag);
		// The sprite's enabled flag is the shown state. Loading starts off, and the tests check
		// that it turns on.
		go.AddComponent<SpriteRenderer>().enabled = on;
		return go;
	}

	/// <summary>A button of the DialogButton kind.</summary>
	static GameObject Dialog(string name, float x, float y)
	{
		GameObject go = Button(name, x, y);
		go.AddComponent<DialogButton>();
		return go;
	}

	static void Animated(GameObject go, string clip)
	{
		go.AddComponent<Animation>()[clip].length = 1f;
	}

	static void MainMenu()
	{
		Obj("HUDCamera", 0, 0).AddComponent<Camera>();
		MainMenuScript menu = Obj("MainMenu", 0, 0).AddComponent<MainMenuScript>();
		menu.play = Dialog("play", 0, 1);
		menu.rateus = Dialog("rateus", 0, -1);
		menu.moreapps = Dialog("moreapps", 0, -3);
		Sound("buttonsound");
		Sprite("Loading", 0, 0, false);
		// The walker faces back along z. The test expects it at z 279.5 after about 4 s.
		GameObject walker = Obj("ch-1", 0, 0, 281);
		walker.transform.eulerAngles = new Vector3(0, 180, 0);
		Animated(walker, "idle");
		// The train starts at x 24. The test expects about 25 after 1.1 s and a stop at 27.
		GameObject train = Obj("Train_Modified", 24, 0, 290);
		Animated(train, "Take 001");
		train.AddComponent<mainmenutrainmoving>();
		train.AddComponent<playTrainRunningAnimation1>();
		Sound("Train");
		Sound("Horn");
		Sound("Anouncment");
	}

	static void EnvironmentSelection()
	{
		Obj("Main Camera", 0, 0).AddComponent<Camera>();
		EnvironmentSelectionScreen screen = Obj("EnvironmentSelection", 0, 0).AddComponent<EnvironmentSelectionScreen>();
		screen.free = Dialog("free", 3, -5);
		screen.back = Dialog("back", -3, -5);
		// The suffixes "", "1" and "2" name the arrows Up/Down, Up1/Down1 and Up2/Down2, which the
		// tests tap.
		Carousel(-6, -0.84f, -8.7f, "", "desert", "city", "jungle");
		Carousel(0, -1.509139f, -10f, "1", "E1", "E2");
		Carousel(6, -1.006681f, -9f, "2", "W1", "W2", "W3", "W4", "W5");
		Sound("buttonsound");
		Sprite("Loading", 0, 0, false);
	}

	/// <summary>A column of items, the first in view and the others parked below, with its Up and Down arrows.</summary>
	static void Carousel(float x, float view, float parked, string suffix, params string[] items)
	{
		// Only the first item stands at the view height; the rest wait at the parked height.
		for (int i = 0; i < items.Length; i++) Obj(items[i], x, i == 0 ? view : parked);
		// Each arrow sits 1.5 left of its column, at y 3 or y -3, with a tag in lower case and a
		// name in upper case.
		Sprite("Up" + suffix, x - 1.5f, 3, true, "up" + suffix).AddComponent<BoxCollider2D>();
		Sprite("Down" + suffix, x - 1.5f, -3, true, "down" + suffix).AddComponent<BoxCollider2D>();
	}

	static void WagonSelection()
	{
		GameObject camera = Obj("Main Camera", 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<WagonSelection>();
		// W1 is in view at x 0 and W2..W5 wait at x -10. A next moves the shown one to +10 and
		// brings the following one to 0.
		for (int i = 1; i <= 5; i++) Obj("W" + i, i == 1 ? 0 : -10, 0);
		Button("next", 3, -4, null, "nextBtn");
		Button("back", -3, -4, null, "backBtn");
		Button("select", 0, -4, null, "SelectBtn");
	}

	static void EngineSelection()
	{
		GameObject camera = Obj("Main Camera", 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<EngineSelection>();
		// The engine screen has only two choices, W1 in view and W2 waiting.
		Obj("W1", 0, 0);
		Obj("W2", -10, 0);
		Button("next", 3, -4, null, "nextBtn");
		Button("back", -3, -4, null, "backBtn");
		Button("select", 0, -4, null, "SelectEngineBtn");
		Button("free", -1.5f, -6, null, "freeMode");
		Button("challenge", 1.5f, -6, null, "challengeMode");
	}
}
