// Plays the Unity engine's part for one short run: builds the scene's objects, runs frames and
// clicks the upgrade page's buttons as a player would, printing what changed after each step.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The stub's GameObject constructor registers the object in Engine.Objects and AddComponent
	/// runs Awake at once, so singletons are set before this returns.
	/// </summary>
	public static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	// Frames of 1/64 s, so the clock stays exact.
	public static void Frames(float seconds)
	{
		// The loop runs seconds × 64 steps, rounding a fraction up: Frames(1) runs 64,
		// Frames(0.5f) 32, Frames(1.25f) 80, Frames(31/64f) 31.
		for (int i = 0; i < seconds * 64; i++)
			Engine.Step(1 / 64f);
	}

	public static DirectionArrowPanelAnimation ArrowPanel()
	{
		var panel = Add<DirectionArrowPanelAnimation>("ArrowPanel");
		panel.gameObject.AddComponent<Renderer>();
		panel.StartAnimation = panel.ToLeft = true;
		return panel;
	}

	public static RotateObj Turntable()
	{
		var turntable = Add<RotateObj>("Turntable");
		turntable.speed = 3;
		turntable.clockwiseTime = turntable.anticlockiseTime = 1;
		return turntable;
	}

	public static WayPointGenerator Trail()
	{
		// Main reaches this bare car through VehicleCamera.instance, which the stub's Awake sets.
		Add<VehicleCamera>("VehicleCamera").carScript = Add<MonoBehaviour>("Car");
		var generator = Add<WayPointGenerator>("WayPointGenerator");
		generator.delayTime = 1;
		// The stub names clones "WayPoint(Clone)", which Main and the tests match markers by.
		generator.WayPointObject = new GameObject("WayPoint");
		return generator;
	}

	// The menu's managers and the upgrade page: two cars, the first unlocked.
	public static UpgradePageHandler UpgradePage()
	{
		Add<MenuManager>("MenuManager");
		Add<MenuPageHandler>("MenuPageHandler").buttonClickSound = Add<AudioSource>("ButtonSound");
		Add<AdManager>("AdManager");
		var page = Add<UpgradePageHandler>("UpgradePage");
		// Every public GameObject field gets a fresh object named after it, so widgets need no
		// listing; AllCars is an array and is set below.
		foreach (var widget in typeof(UpgradePageHandler).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			widget.SetValue(page, new GameObject(widget.Name));
		page.AllCars = new[] { new GameObject("Car1"), new GameObject("Car2") };
		page.coinsTxt = Add<Text>("CoinsTxt");
		// Engine.Step only runs behaviours on active objects, so the page stays idle until
		// something activates it.
		page.gameObject.SetActive(false);
		// Car 1 is unlocked (1) and car 2 locked (0); PlayerPrefs is static, so each call resets
		// these values.
		PlayerPrefs.SetInt("CarsUnlcoked_1", 1);
		PlayerPrefs.SetInt("CarsUnlcoked_2", 0);
		PlayerPrefs.SetInt(MenuManager.LatestVehicleUnlocked, 1);
		return page;
	}

	public static void Main()
	{
		var arrow = ArrowPanel().GetComponent<Renderer>().material;
		var turntable = Turntable().transform;
		var trail = Trail();
		var car = VehicleCamera.instance.carScript.transform;
		var page = UpgradePage();
		// Each step runs a second of frames, then moves the car 10 along z so later markers land
		// apart.
		Action<string> play = step =>
		{
			Frames(1);
			car.position += new Vector3(0, 0, 10);
			Console.WriteLine($"after {step}: page active {page.gameObject.activeSelf}, coins {page.coinsTxt.text}, " +
				$"holder x {page.myVehiclesHolder.transform.localPosition.x}, unlock-all scale {page.UnlockAll.transform.localScale.x}, " +
				$"arrow offset {arrow.mainTextureOffset.x}, turntable {turntable.eulerAngles.y}, markers at " +
				string.Join(" ", Engine.Objects.Where(o => o.name == "WayPoint(Clone)").Select(o => o.transform.position)));
		};
		trail.StartGeneratePoints();
		play("StartGeneratePoints");
		page.Open();
		play("Open");
		page.ShowMyVehicles();
		play("ShowMyVehicles");
		page.NextBtnClick();
		play("NextBtnClick");
		page.PrevBtnClick();
		play("PrevBtnClick");
		page.WatchVideoBtnClick();
		play("WatchVideoBtnClick");
		page.Close();
		play("Close");
	}
}
