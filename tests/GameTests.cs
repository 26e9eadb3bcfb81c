// Tests of the scripts in src/, played through the example's scene with clicks and keys.
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
	// Each test starts from empty PlayerPrefs.
	public GameTests()
	{
		File.Delete("PlayerPrefs.txt");
	}

	[Fact]
	public void NextShowsTheNextCarModel()
	{
		PlayerPrefs.SetInt("Select_cars_enter", 0);
		var scene = new Scene();
		scene.Click("Select_but_car1");
		Assert.Equal(1, Garaze.Select_Car);
		Assert.True(scene.objects["Cars1"].activeSelf);
		Assert.False(scene.objects["Cars0"].activeSelf);
	}
}
