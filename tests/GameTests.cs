// Tests of the scripts in src/, played through the example's scene with clicks and keys.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for every test, so this constructor runs before each one; all tests
/// share the one PlayerPrefs.txt in the working directory.
/// </summary>
public class GameTests
{
	// Each test starts from empty PlayerPrefs.
	public GameTests()
	{
		// PlayerPrefs reads this file on every call, so with it gone each GetInt returns its
		// default; File.Delete does not throw when the file is absent.
		File.Delete("PlayerPrefs.txt");
	}

	private static int[] ActiveFlags()
	{
		// Reads the active flags from ACTIVE_CARSSS_1 to _5, so array index n holds the flag of
		// car model n. The default of -1 tells an unset key apart from a stored 0.
		return Enumerable.Range(1, 5).Select(n => PlayerPrefs.GetInt("ACTIVE_CARSSS_" + n, -1)).ToArray();
	}

	[Fact]
	public void BrowsingShowsTheNextCarModelAndWrapsBetweenCar4AndCar0()
	{
		// Set before the Scene is built, because its constructor sends Start, which reads the
		// saved choice.
		PlayerPrefs.SetInt("Select_cars_enter", 0);
		var scene = new Scene();
		// Each click lands on one button, since the Scene places objects 2 apart and a collider
		// covers only 0.5 either side. Browsing steps 0→1→2→3→4, then wraps 4→0, and
		// Select_but_car0 steps back from 0 to 4.
		scene.Click("Select_but_car1");
		Assert.Equal(1, Garaze.Select_Car);
		Assert.True(scene.objects["Cars1"].activeSelf);
		Assert.False(scene.objects["Cars0"].activeSelf);
		scene.Click("Select_but_car1");
		scene.Click("Select_but_car1");
		Assert.Equal(3, Garaze.Select_Car);
		Assert.True(scene.objects["Cars3"].activeSelf);
		Assert.False(scene.objects["Cars2"].activeSelf);
		// Price_car has four entries, for models 1 to 4, so model 3 shows Price_car2.
		Assert.True(scene.objects["Price_car2"].activeSelf);
		scene.Click("Select_but_car1");
		Assert.True(scene.objects["Cars4"].activeSelf);
		scene.Click("Select_but_car1");
		Assert.Equal(0, Garaze.Select_Car);
		scene.Click("Select_but_car0");
		Assert.Equal(4, Garaze.Select_Car);
	}

	[Fact]
	public void BuyingNeedsMoreThanThePriceThenUnlocksTheCarAndSavesTheBalance()
	{
		// The expected balance drops from 10000 to 7000, so car 1 costs 3000. A balance of exactly
		// 3000 is refused.
		PlayerPrefs.SetInt("money_game", 3000);
		PlayerPrefs.SetInt("Select_cars_enter", 1);
		var scene = new Scene();
		scene.Click("buy_car");
		Assert.Equal(3000, Garaze.Money);
		Assert.Equal(0, PlayerPrefs.GetInt("open_buy_car1", -1));
		Assert.True(scene.objects["buy_car"].activeSelf);
		// Money is static, so the next click sees the new balance without rebuilding the Scene.
		Garaze.Money = 10000;
		scene.Click("buy_car");
		Assert.Equal(7000, Garaze.Money);
		Assert.Equal(7000, PlayerPrefs.GetInt("money_game", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("open_buy_car1", -1));
		Assert.False(scene.objects["buy_car"].activeSelf);
		Assert.False(scene.objects["Price_car0"].activeSelf);
		Assert.True(scene.objects["Active_car"].activeSelf);
	}

	[Fact]
	public void ActivatingMakesTheBoughtCarOrTheStarterCarActiveButNotALockedCar()
	{
		PlayerPrefs.SetInt("Select_cars_enter", 1);
		PlayerPrefs.SetInt("open_buy_car1", 1);
		var scene = new Scene();
		// Car 1 counts as bought through open_buy_car1, so activating it saves choice 1 and sets
		// only its flag.
		scene.Click("Active_car");
		Assert.Equal(1, PlayerPrefs.GetInt("Select_cars_enter", -1));
		Assert.Equal(new[] { 0, 1, 0, 0, 0 }, ActiveFlags());
		Assert.True(scene.objects["select_car_m"].activeSelf);
		scene.Click("Select_but_car0");
		scene.Click("Active_car");
		Assert.Equal(0, PlayerPrefs.GetInt("Select_cars_enter", -1));
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, ActiveFlags());
		// Stepping back from 0 wraps to model 4, which is locked, so Active_car is hidden and the
		// flags stay as they were.
		scene.Click("Select_but_car0");
		scene.Click("Active_car");
		Assert.False(scene.objects["Active_car"].activeSelf);
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, ActiveFlags());
	}

	[Fact]
	public void MoneyTextShowsTheMoney()
	{
		var scene = new Scene();
		// Money is set after Start has run, so the text only changes once a frame sends Update and
		// OnGUI.
		Garaze.Money = 1234;
		scene.Frame();
		Assert.Equal("1234", scene.objects["MONEY_GUI_TEXT"].GetComponent<GUIText>().text);
	}

	[Fact]
	public void BackMenuAsksForTheMenuLevel()
	{
		var scene = new Scene();
		scene.Click("back_menu");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SResetsAndSavesProgress()
	{
		PlayerPrefs.SetInt("money_game", 9000);
		PlayerPrefs.SetInt("Select_cars_enter", 2);
		PlayerPrefs.SetInt("new_game_moneys", 1);
		var scene = new Scene();
		// This is written after Start, yet the reset still clears it to 0.
		PlayerPrefs.SetInt("open_buy_car2", 1);
		scene.Key(KeyCode.S);
		Assert.Equal(0, Garaze.Money);
		Assert.Equal(0, Garaze.Select_Car);
		Assert.Equal(0, Garaze.new_game);
		Assert.Equal(new[] { 0, 0, 0, 0 }, Enumerable.Range(1, 4).Select(n => PlayerPrefs.GetInt("open_buy_car" + n, -1)));
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, ActiveFlags());
		Assert.Equal(0, PlayerPrefs.GetInt("Select_cars_enter", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("money_game", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("new_game_moneys", -1));
	}

	[Fact]
	public void StartLoadsSavedProgressAndKeepsItForTheNextVisit()
	{
		PlayerPrefs.SetInt("money_game", 4000);
		PlayerPrefs.SetInt("Select_cars_enter", 2);
		PlayerPrefs.SetInt("new_game_moneys", 1);
		PlayerPrefs.SetInt("open_buy_car2", 1);
		PlayerPrefs.SetInt("ACTIVE_CARSSS_3", 1);
		var scene = new Scene();
		Assert.Equal(4000, Garaze.Money);
		Assert.Equal(2, Garaze.Select_Car);
		Assert.Equal(1, Garaze.new_game);
		// A second Scene clears the colliders and runs Start again. The saved unlock and active
		// flags survive, so choice 2 shows select_car_m rather than buy_car.
		scene = new Scene();
		Assert.Equal(1, PlayerPrefs.GetInt("open_buy_car2", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("ACTIVE_CARSSS_3", -1));
		scene.Frame();
		Assert.True(scene.objects["select_car_m"].activeSelf);
		Assert.False(scene.objects["buy_car"].activeSelf);
	}

	[Fact]
	public void EachCameraButtonStepsItsOwnModeAndTheEleventhClickWraps()
	{
		// These presets show that Start resets all three modes and offsets, whatever values they
		// had before.
		MODE_CAMERA.CAMERA_MODE1 = 5;
		MODE_CAMERA2.CAMERA_MODE2 = 5;
		MODE_CAMERA3.CAMERA_MODE3 = 5;
		MODE_CAMERA.pos_x = 3;
		MODE_CAMERA2.pos_y2 = 3;
		MODE_CAMERA3.rot_y3 = 3;
		var scene = new Scene();
		Assert.Equal(0, MODE_CAMERA.CAMERA_MODE1);
		Assert.Equal(0, MODE_CAMERA.pos_x);
		Assert.Equal(1, MODE_CAMERA2.pos_y2);
		Assert.Equal(0, MODE_CAMERA3.rot_y3);
		scene.Click("Camera_button2");
		scene.Click("Camera_button3");
		scene.Click("Camera_button3");
		Assert.Equal(1, MODE_CAMERA2.CAMERA_MODE2);
		Assert.Equal(2, MODE_CAMERA3.CAMERA_MODE3);
		// Modes run from 0 to 10. In this loop mode 2 goes from 1 to 10 in nine clicks and wraps
		// to 0 on the tenth. Mode 3 goes from 2 to 10 in eight clicks, wraps on the ninth and
		// reaches 1 on the tenth.
		for (var click = 0; click < 10; click++)
		{
			scene.Click("Camera_button");
			scene.Click("Camera_button2");
			scene.Click("Camera_button3");
		}
		Assert.Equal(10, MODE_CAMERA.CAMERA_MODE1);
		Assert.Equal(0, MODE_CAMERA2.CAMERA_MODE2);
		Assert.Equal(1, MODE_CAMERA3.CAMERA_MODE3);
		scene.Click("Camera_button");
		Assert.Equal(0, MODE_CAMERA.CAMERA_MODE1);
	}

	[Fact]
	public void PivotsTakeTheOffsetsOnTheNextFrame()
	{
		var scene = new Scene();
		MODE_CAMERA.pos_x = 1;
		MODE_CAMERA.pos_z = 2;
		MODE_CAMERA.rot_y = 90;
		MODE_CAMERA2.pos_x2 = 3;
		MODE_CAMERA2.rot_y2 = 180;
		MODE_CAMERA3.pos_z3 = 4;
		MODE_CAMERA3.rot_y3 = 270;
		scene.Frame();
		// The test sets no y offset, so the y of 1 is the value Start leaves.
		Assert.Equal(new Vector3(1, 1, 2), scene.objects["Camera_PIVOT_ENTITY"].transform.localPosition);
		Assert.Equal(new Vector3(0, 90, 0), scene.objects["Camera_PIVOT_ENTITY"].transform.localEulerAngles);
		Assert.Equal(new Vector3(3, 1, 0), scene.objects["Camera_PIVOT_ENTITY2"].transform.localPosition);
		Assert.Equal(new Vector3(0, 180, 0), scene.objects["Camera_PIVOT_ENTITY2"].transform.localEulerAngles);
		Assert.Equal(new Vector3(0, 1, 4), scene.objects["Camera_PIVOT_ENTITY3"].transform.localPosition);
		Assert.Equal(new Vector3(0, 270, 0), scene.objects["Camera_PIVOT_ENTITY3"].transform.localEulerAngles);
	}
}
