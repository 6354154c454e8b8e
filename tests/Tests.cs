using System.Linq;
using UnityEngine;
using Xunit;

// One class, as the engine stand-in is static and its tests must not run in parallel.
public class Tests
{
	[Fact]
	public void ArrowPanelScrolls()
	{
		var panel = Program.ArrowPanel();
		var material = panel.GetComponent<Renderer>().material;
		material.mainTextureOffset = new Vector2(0, 0.5f);
		panel.AnimationSpeed = 2;
		Program.Frames(0.5f);
		// The offset follows the whole shared clock: at speed 2 and Time.time 3 it is -6.
		Assert.Equal(-2 * Time.time, material.mainTextureOffset.x);
		Assert.Equal(0.5f, material.mainTextureOffset.y);
		panel.ToLeft = false;
		Program.Frames(0.5f);
		Assert.Equal(2 * Time.time, material.mainTextureOffset.x);
		panel.StartAnimation = false;
		Program.Frames(0.5f);
		Assert.NotEqual(2 * Time.time, material.mainTextureOffset.x);
	}

	[Fact]
	public void TurntableSwings()
	{
		var turntable = Program.Turntable();
		// Each 0.5 s step moves y by 15, down to -45, up to -15, then down again; the negatives
		// rely on the stub's raw Rotate.
		float[] angles = { -15, -30, -45, -30, -15, -30 };
		foreach (float angle in angles)
		{
			Engine.Step(0.5f);
			Assert.Equal(angle, turntable.transform.eulerAngles.y);
		}
	}

	[Fact]
	public void WayPointsFollowTheCar()
	{
		Program.Trail().StartGeneratePoints();
		int before = Engine.Objects.Count;
		// 31 frames make no marker; the 32nd, at 0.5 s, drops one at the car's start, and the
		// car's new spot gets the next.
		Program.Frames(31 / 64f);
		Assert.Equal(before, Engine.Objects.Count);
		Engine.Step(1 / 64f);
		VehicleCamera.instance.carScript.transform.position = new Vector3(5, 0, 2);
		Program.Frames(1);
		var markers = Engine.Objects.Skip(before).Select(o => o.name + o.transform.position);
		Assert.Equal(new[] { "WayPoint(Clone)(0, 0.3, 0)", "WayPoint(Clone)(5, 0.3, 2)" }, markers);
	}

	[Fact]
	public void UpgradePageOpens()
	{
		var page = Program.UpgradePage();
		StoreManager.AddCoins(50);
		page.Open();
		// 1.25 s is 80 frames; -640 and -360 equal minus MenuManager's OffsetX and OffsetY.
		Program.Frames(1.25f);
		Assert.True(page.gameObject.activeSelf);
		Assert.Equal(StoreManager.GetCoins().ToString(), page.coinsTxt.text);
		Assert.Equal(310, page.BackBtn.transform.localPosition.y);
		Assert.Equal(340, page.CoinsObj.transform.localPosition.y);
		Assert.Equal(new Vector3(-640, -360, 0), page.vehicleStatusObj.transform.localPosition);
		Assert.Equal(Vector3.one, page.Title.transform.localScale);
		Assert.Equal(Vector3.one, page.nextBtn.transform.localScale);
		Assert.Equal(new Vector3(-1, 1, 1), page.prevBtn.transform.localScale);
		// The increment runs 0.5 s of frames after each check, so the scale is sampled twice and
		// stays just under 1.
		for (int i = 0; i < 2; i++, Program.Frames(0.5f))
			Assert.InRange(page.UnlockAll.transform.localScale.x, 0.9f, 0.99f);
	}

	[Fact]
	public void UnlockAllHiddenWhenAllCarsUnlocked()
	{
		var page = Program.UpgradePage();
		PlayerPrefs.SetInt("CarsUnlcoked_2", 1);
		page.Open();
		// Both asserts run with no frames, so Open itself hides UnlockAll and selects car 2.
		Assert.False(page.UnlockAll.activeSelf);
		Assert.Equal(2, page.SelectedCarIndex);
	}

	[Fact]
	public void MyVehiclesAndBrowsing()
	{
		var page = Program.UpgradePage();
		PlayerPrefs.SetInt(MenuManager.LatestVehicleUnlocked, 3);
		page.ShowMyVehicles();
		Program.Frames(1);
		Assert.True(page.myVehiclesHolder.activeSelf);
		// With latest unlocked 3 the holder sits at -60; each click moves it 20, to -80 and back.
		Assert.Equal(-60, page.myVehiclesHolder.transform.localPosition.x);
		page.NextBtnClick();
		Program.Frames(0.5f);
		Assert.Equal(-80, page.myVehiclesHolder.transform.localPosition.x);
		page.PrevBtnClick();
		Program.Frames(0.5f);
		Assert.Equal(-60, page.myVehiclesHolder.transform.localPosition.x);
	}

	[Fact]
	public void WatchedVideoAddsCoins()
	{
		var page = Program.UpgradePage();
		int coins = StoreManager.GetCoins() + 200;
		page.WatchVideoBtnClick();
		// The stub ad manager calls back at once with true, so the 200 coins and the text appear
		// without frames.
		Assert.True(MenuPageHandler.Instance.buttonClickSound.isPlaying);
		Assert.Equal(coins, StoreManager.GetCoins());
		Assert.Equal(coins.ToString(), page.coinsTxt.text);
	}

	[Fact]
	public void UnwatchedVideoOrNoAdServiceChangesNothing()
	{
		var page = Program.UpgradePage();
		int coins = StoreManager.GetCoins();
		AdManager.instance.videoWatched = false;
		page.WatchVideoBtnClick();
		AdManager.instance = null;
		page.WatchVideoBtnClick();
		Assert.Equal(coins, StoreManager.GetCoins());
		Assert.Null(page.coinsTxt.text);
	}

	[Fact]
	public void UpgradePageCloses()
	{
		var page = Program.UpgradePage();
		page.Open();
		page.Close();
		Assert.False(page.gameObject.activeSelf);
	}
}
