// One class, so that xunit runs the tests one at a time over the stand-in's static state.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class CarSelectionSceneTests {
	/// <summary>
	/// xunit builds a new instance for each test, so this initializer makes a fresh scene, and with
	/// it resets Host's static state, before every test.
	/// </summary>
	CarSelectionScene scene = new CarSelectionScene();
	Sprite texture1 = new Sprite(), texture2 = new Sprite();

	/// <summary>
	/// Turns on texture swapping with two distinct sprites, so AssertPressed can tell the states
	/// apart by reference, and adds onClick beside the handler AddButton wired; the frame runs
	/// Start after the textures are set.
	/// </summary>
	Buttons TexturedButton(string name, Action<GameObject> onClick) {
		Buttons button = scene.buttons[name];
		button.hasTexture = true;
		button.texture1 = texture1;
		button.texture2 = texture2;
		button.GetComponent<SpriteRenderer>().sprite = texture1;
		button.TouchDown_Click_Event += onClick;
		Host.Frame();
		return button;
	}

	void Touch(Buttons button, TouchPhase phase) {
		// One touch at the button's screen point in the given phase, seen over one frame.
		Input.touches = new[] { new Touch { position = scene.cam.WorldToScreenPoint(button.transform.position), phase = phase } };
		Host.Frame();
	}

	/// <summary>
	/// Pressed shows texture2 at half scale in x and y; normal shows texture1 at scale 1.
	/// </summary>
	void AssertPressed(Buttons button, bool pressed) {
		Assert.Same(pressed ? texture2 : texture1, button.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(pressed ? 0.5f : 1f, button.transform.localScale.x, 4);
		Assert.Equal(pressed ? 0.5f : 1f, button.transform.localScale.y, 4);
	}

	[Fact]
	public void MouseClickPressesAndRaisesOnReleaseOverTheButton() {
		GameObject clicked = null;
		Buttons button = TexturedButton("next", o => clicked = o);
		Input.mousePosition = scene.cam.WorldToScreenPoint(button.transform.position);
		CarSelectionScene.Mouse(true);
		AssertPressed(button, true);
		CarSelectionScene.Mouse(false);
		AssertPressed(button, false);
		Assert.Same(button.gameObject, clicked);
		// The handler AddButton wired also ran, moving from Car1 to Car2.
		Assert.Equal("Car2", scene.ShownCar());

		clicked = null;
		// Press over the button, then hold at screen (0, 0), which maps to world (-8.33, -5) and
		// lies outside every button's box: the button returns to normal and the release raises
		// nothing.
		CarSelectionScene.Mouse(true);
		Input.mousePosition = new Vector3();
		CarSelectionScene.Mouse(true);
		AssertPressed(button, false);
		CarSelectionScene.Mouse(false);
		AssertPressed(button, false);
		Assert.Null(clicked);
	}

	[Fact]
	public void TouchClickOnPhones() {
		int clicks = 0;
		Buttons button = TexturedButton("next", o => clicks++);
		Application.platform = RuntimePlatform.Android;
		Touch(button, TouchPhase.Began);
		AssertPressed(button, true);
		// A Moved touch at screen (0, 0), off the button, unpresses it; moving back presses it
		// again, and the whole touch raises once.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
		Host.Frame();
		AssertPressed(button, false);
		Touch(button, TouchPhase.Moved);
		AssertPressed(button, true);
		Touch(button, TouchPhase.Ended);
		AssertPressed(button, false);
		Assert.Equal(1, clicks);

		// On IPhonePlayer with no touches, a mouse click over the button raises nothing.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Input.touches = new Touch[0];
		scene.Click("next");
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void StartFitsButtonsToTheScreen() {
		Screen.width = 1280;
		Screen.height = 720;
		scene.buttons["prev"].maintainAspectRation = true;
		Host.Frame();
		// Screen aspect over design aspect: (1280/720) / (800/480) = 1.7778 / 1.6667 ≈ 1.0667;
		// prev keeps its aspect, so both axes become ≈ 1.0667 and its x of -3.5 becomes ≈ -3.733,
		// while next widens in x only.
		float factor = 480f / 800f * 1280f / 720f;
		Transform prev = scene.buttons["prev"].transform, next = scene.buttons["next"].transform;
		Assert.Equal(factor, prev.localScale.x, 4);
		Assert.Equal(factor, prev.localScale.y, 4);
		Assert.Equal(-3.5f * factor, prev.localPosition.x, 4);
		Assert.Equal(factor, next.localScale.x, 4);
		Assert.Equal(1f, next.localScale.y);
	}

	[Fact]
	public void CallerSetStates() {
		int clicks = 0;
		Buttons button = TexturedButton("next", o => clicks++);
		// An inactive object's scripts get no Update and the raycast skips it, so the click raises
		// nothing.
		button.SetActive(false);
		scene.Click("next");
		Assert.Equal(0, clicks);

		button.SetActive(true);
		// Disabled, the button shows no press, yet the release over it still raises.
		button.SetDisable(true);
		Input.mousePosition = scene.cam.WorldToScreenPoint(button.transform.position);
		CarSelectionScene.Mouse(true);
		AssertPressed(button, false);
		CarSelectionScene.Mouse(false);
		Assert.Equal(1, clicks);

		// Selected and Normal set the sprite directly; with hasTexture off, Selected leaves
		// texture1.
		button.Selected();
		Assert.Same(texture2, button.GetComponent<SpriteRenderer>().sprite);
		button.Normal();
		Assert.Same(texture1, button.GetComponent<SpriteRenderer>().sprite);
		button.hasTexture = false;
		button.Selected();
		Assert.Same(texture1, button.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void BrowsingCarsWrapsForwardAndStopsAtTheFirst() {
		Host.Frame();
		string[] clicks = { "next", "next", "next", "prev", "next", "prev" };
		// From Car3, next wraps to Car1; from Car1, prev stays on Car1.
		string[] shown = { "Car2", "Car3", "Car1", "Car1", "Car2", "Car1" };
		for (int i = 0; i < clicks.Length; i++) {
			scene.Click(clicks[i]);
			Assert.Single(scene.cars.CarSelectionCamra, car => car.activeSelf);
			Assert.Equal(shown[i], scene.ShownCar());
		}
	}

	[Fact]
	public void PlaySavesTheCarThenShowsAnAdAndLoadsTheLevel() {
		Host.Frame();
		scene.Click("next");
		scene.Click("play");
		Assert.Equal("Car2", PlayerPrefs.GetString("SelectedCArs"));
		Assert.True(scene.cars.Loading_image.activeSelf);
		// The save and the loading image come at once; the ad and the level load come only after
		// about 0.4 seconds of frames.
		Assert.Null(Application.loadedLevelName);
		CarSelectionScene.Wait(0.4f);
		Assert.Equal(1, AdNetwork.interstitialsShown);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ModesAndBack() {
		Host.Frame();
		// NewScene does not reset these statics, so the test clears them itself.
		CarSelectionScript.UseSteerr = CarSelectionScript.UseAccel = false;
		scene.Click("free");
		Assert.True(CarSelectionScript.UseSteerr);
		Assert.False(CarSelectionScript.UseAccel);
		Assert.True(scene.cars.Loading_image.activeSelf);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		scene.Click("back");
		Assert.Equal("MAinMenu", Application.loadedLevelName);
		scene.Click("career");
		Assert.True(CarSelectionScript.UseAccel);
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		// Hiding the image first shows that garage turns it back on.
		scene.cars.Loading_image.SetActive(false);
		scene.Click("back");
		scene.Click("garage");
		Assert.True(scene.cars.Loading_image.activeSelf);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	static string Fulfill(PurchaseResults purchase, string id) {
		// Console output goes into a StringWriter so the fulfilment's log lines can be returned
		// and checked.
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		purchase.Fulfill(id == null ? null : new Product { definition = new ProductDefinition { id = id } });
		return log.ToString();
	}

	[Fact]
	public void FulfilmentRemovesAdsAndLogsOtherIds() {
		Host.Frame();
		Assert.Contains("No ads", Fulfill(scene.purchase, "com.black.wolf.revenge.removeads"));
		Assert.Equal(1, PlayerPrefs.GetInt("removeAds"));
		Assert.True(AdNetwork.bannerHidden);
		// With removeAds set to 1, play still loads the level but the interstitial is skipped.
		scene.Click("play");
		CarSelectionScene.Wait(0.5f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal(0, AdNetwork.interstitialsShown);

		Assert.Contains("You Got Money1!", Fulfill(scene.purchase, "com.melnovia.settwo"));
		Assert.Contains("Unrecognized productId \"com.other\"", Fulfill(scene.purchase, "com.other"));
		Assert.Equal("", Fulfill(scene.purchase, null));
	}

	[Fact]
	public void ShopShowsThePurchaseDialogue() {
		Host.Frame();
		scene.Click("shop");
		Assert.True(scene.purchase.Purhase_Dialogue.activeSelf);
		Assert.Equal(1f, scene.purchase.Purchase_Dialogue_Anim.localScale.x);
		Assert.Equal(1f, scene.purchase.Purchase_Dialogue_Anim.localScale.y);
	}
}
