// The example start: does the engine's part for the car selection screen, building it as its scene
// would, then clicks the buttons named on the command line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CarSelectionScene {
	public Camera cam;
	public CarSelectionScript cars;
	public PurchaseResults purchase;
	public Dictionary<string, Buttons> buttons = new Dictionary<string, Buttons>();

	/// <summary>
	/// Host.NewScene must come first: it clears the object list that each new GameObject joins and
	/// resets prefs, input, screen and ad counters, so the scene starts the same in every test.
	/// </summary>
	public CarSelectionScene() {
		Host.NewScene();
		GameObject hud = new GameObject("HUDCamera");
		hud.tag = "HUDCamera";
		hud.transform.localPosition = new Vector3(0, 0, -10);
		cam = hud.AddComponent<Camera>();

		cars = new GameObject("CarSelection").AddComponent<CarSelectionScript>();
		cars.CarSelectionCamra = new GameObject[3];
		// Only Car1 starts active, so ShownCar gives "Car1" before any click.
		for (int i = 0; i < 3; i++) {
			cars.CarSelectionCamra[i] = new GameObject("Car" + (i + 1));
			cars.CarSelectionCamra[i].SetActive(i == 0);
		}
		cars.Loading_image = new GameObject("Loading_image");
		cars.Loading_image.SetActive(false);

		purchase = new GameObject("PurchaseResults").AddComponent<PurchaseResults>();
		purchase.Purhase_Dialogue = new GameObject("Purhase_Dialogue");
		purchase.Purhase_Dialogue.SetActive(false);
		purchase.Purchase_Dialogue_Anim = new GameObject("Purchase_Dialogue_Anim").AddComponent<RectTransform>();
		purchase.Purchase_Dialogue_Anim.localScale = new Vector3(0, 0, 1);

		AddButton("prev", cars.SelectPrev);
		AddButton("next", cars.SelectNext);
		AddButton("play", cars.PlayBtn);
		AddButton("free", cars.Goes_Free_Mode);
		AddButton("career", cars.Goes_Career_Mode);
		AddButton("garage", cars.Goes_Butten);
		AddButton("back", cars.Back_Btn);
		AddButton("shop", purchase.Play_Purchase_Dialogue_Anim);
	}

	void AddButton(string name, Action action) {
		GameObject button = new GameObject(name);
		// Buttons sit in a row at y = -3 in the order they are added, from prev at x -3.5 to shop
		// at 3.5; with the camera at z -10 on an 800x480 screen, prev maps to screen point (232,
		// 96).
		button.transform.localPosition = new Vector3(buttons.Count - 3.5f, -3, 0);
		button.AddComponent<SpriteRenderer>();
		// Physics.Raycast looks for the Collider; at the default scale of 1 it gives a one-unit
		// box.
		button.AddComponent<Collider>();
		buttons[name] = button.AddComponent<Buttons>();
		// The parameterless anonymous method fits the event's signature and drops the clicked
		// object it is passed.
		buttons[name].TouchDown_Click_Event += delegate { action(); };
	}

	// Presses the mouse on the button on one frame and releases it on the next.
	public void Click(string name) {
		// Two frames are needed because Input reports the button going down, and then up, only on
		// a frame where Host.mouseHeld differs from the last frame.
		Input.mousePosition = cam.WorldToScreenPoint(buttons[name].transform.position);
		Mouse(true);
		Mouse(false);
	}

	public static void Mouse(bool held) {
		Host.mouseHeld = held;
		Host.Frame();
	}

	/// <summary>
	/// Runs frames until the summed frame time reaches seconds, about 30 frames for 0.5, so
	/// coroutines waiting on WaitForSeconds come due.
	/// </summary>
	public static void Wait(float seconds) {
		for (float t = 0; t < seconds; t += Host.frameTime)
			Host.Frame();
	}

	public string ShownCar() {
		// First throws InvalidOperationException if no car is active.
		return cars.CarSelectionCamra.First(car => car.activeSelf).name;
	}

	static void Main(string[] args) {
		CarSelectionScene scene = new CarSelectionScene();
		Host.Frame();
		// The frame above runs each script's Start before the first click; after each known name,
		// the half-second wait lets delayed work, such as the level load after play, finish before
		// the car is printed.
		foreach (string name in args) {
			if (!scene.buttons.ContainsKey(name)) {
				Console.WriteLine("No button named " + name);
				continue;
			}
			scene.Click(name);
			Wait(0.5f);
			Console.WriteLine(name + ": shows " + scene.ShownCar());
		}
		Console.WriteLine("SelectedCArs: " + PlayerPrefs.GetString("SelectedCArs"));
		Console.WriteLine("Level loaded: " + Application.loadedLevelName);
		Console.WriteLine("Loading image shown: " + scene.cars.Loading_image.activeSelf);
		Console.WriteLine("Purchase dialogue shown: " + scene.purchase.Purhase_Dialogue.activeSelf);
		Console.WriteLine("Interstitials shown: " + AdNetwork.interstitialsShown);
	}
}
