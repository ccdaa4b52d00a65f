/*
 * Checks the branches the jobs depend on: mode 3 and the jeep lists, the ends of the vehicle
 * picker, unlocks held in PlayerPrefs and jeep entry. It also covers arrow indexes out of range,
 * the three ways to fail, the timed objective message, every ground and weather value, wheel dust
 * and dropping a held tool. Each test seeds PlayerPrefs before loading its scene, because GameTest
 * clears them for every test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void ModeThreeListsJeepLevelsThatDoNotOpen()
	{
		// Mode 3 leads to LevelSelection4 with the jeep unlock count at 1 and Level preset to 11.
		// Level11 shows no lock, yet its click is expected to keep the scene.
		Run("load ModeSelection", "click Mode3", "wait 0.2");
		Assert.Equal("LevelSelection4", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("unlocking_jeep_pref"));
		Assert.Equal(11, PlayerPrefs.GetInt("Level"));
		Assert.False(Shown("Lock11"));
		Run("click Level11");
		Assert.Equal("LevelSelection4", Scene);
	}

	[Fact]
	public void JeepPickerTrimsToSixAndClampsAtTheEnd()
	{
		PlayerPrefs.SetInt("mode", 2);
		Run("load CarChooseScene");
		Assert.True(Shown("Jeep1"));
		Assert.False(Shown("Tractor1"));
		Assert.Equal(20, Get<OrbitCamera>("Main Camera").distance);
		// With no wait between them, two clicks advance only one step, from Jeep1 to Jeep2. Each
		// later click follows a 0.5 s wait and advances one step, so 2 + 4 reaches Jeep6, where
		// Next hides.
		Run("click Next", "click Next");
		Assert.True(Shown("Jeep2"));
		for (int i = 0; i < 4; i++)
		{
			Run("wait 0.5", "click Next");
		}
		Assert.True(Shown("Jeep6"));
		Assert.False(Shown("Next"));
		// Sending SelectNext directly, past the hidden Next button, must neither move beyond Jeep6
		// nor wrap round to the tractors.
		Run("send CarSelection SelectNext");
		Assert.True(Shown("Jeep6"));
		Assert.False(Shown("Tractor1"));
	}

	[Fact]
	public void VehicleUnlockedByItsPrefPlays()
	{
		PlayerPrefs.SetInt("mode", 1);
		// Tractor2Item_Item_Status = 1 unlocks Tractor2, so Play stores 1 in SelectedCArs and goes
		// on to the tractor level list.
		PlayerPrefs.SetInt("Tractor2Item_Item_Status", 1);
		Run("load CarChooseScene", "click Next", "click Play", "wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCArs"));
		Assert.Equal("LevelSelection3", Scene);
	}

	[Fact]
	public void JeepLevelsOpenUpToTheJeepCount()
	{
		PlayerPrefs.SetInt("mode", 2);
		// Jeep levels count from 11, as a count of 1 opens Level11 above. A count of 3 therefore
		// opens 11, 12 and 13: Lock13 is hidden, Lock14 is shown, and only Level13 loads GamePlay.
		PlayerPrefs.SetInt("unlocking_jeep_pref", 3);
		Run("load LevelSelection4");
		Assert.False(Shown("Lock13"));
		Assert.True(Shown("Lock14"));
		Run("click Level14");
		Assert.Equal("LevelSelection4", Scene);
		Run("click Level13");
		Assert.Equal("GamePlay", Scene);
		Assert.Equal(13, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void JeepEntryShowsItsButtonArrowAndTheTutorialOnce()
	{
		// With tutorial_cam1 = 1 the tutorial stays closed. Near a jeep only EnterJeep shows, and
		// leaving hides it. Once inside, the jeep is controlled with the walker hidden and, unlike
		// the tractor, no Dashboard.
		PlayerPrefs.SetInt("tutorial_cam1", 1);
		Level(2, 15);
		Run("touch Player Jeep1");
		Assert.True(Shown("EnterJeep"));
		Assert.False(Shown("EnterTractor"));
		Run("leave Player Jeep1");
		Assert.False(Shown("EnterJeep"));
		Run("touch Player Jeep1", "click EnterJeep");
		Assert.True(Shown("Arrow15"));
		Assert.False(Shown("Walker"));
		Assert.False(Shown("Dashboard"));
		Assert.False(Shown("Tutorial"));
		Assert.True(Get<RCC_CarControllerV3>("Jeep1").canControl);
	}

	[Fact]
	public void ArrowIndexOutOfRangeHidesEveryArrow()
	{
		Level(1, 1);
		Assert.True(Shown("Arrow1"));
		// Index 25 is past the arrow list, and every arrow, including Arrow1 shown at start, must
		// end up off.
		Run("send Player Arrow_Object_On_Off 25");
		Assert.DoesNotContain(Get<Vehicle_Shift>("Player").Arrow_Object, arrow => arrow.activeSelf);
	}

	[Fact]
	public void FailPaths()
	{
		// Three fail routes run in one test. Level reloads GamePlay each time, but PlayerPrefs and
		// printed output are not cleared in between. Later parts therefore start with LevelEnd
		// already GameOver, and Run keeps checking the first part's output for exceptions.
		Level(1, 1);
		Run("send GameController LevelFailed");
		Assert.Equal("You Failed the Mission!!!", TextOf("FailMessage"));
		Assert.False(Shown("MainCanvas"));
		Assert.False(Shown("GeneralCanvas"));
		Run("wait 2.1");
		Assert.Equal("LevelComplet", Scene);
		Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));

		Level(1, 1);
		// Failing in water has its own message and also hides the minimap.
		Run("send GameController LevelFailedWater");
		Assert.Equal("You Missed the Target!!!", TextOf("FailMessage"));
		Assert.False(Shown("Minimap"));

		Level(1, 1);
		// Character death first plays the die trigger and the death sound. The fail text is
		// expected only after about four seconds, checked at 4.1 s.
		Run("send GameController Character_Death");
		Assert.Equal("die", Get<Animator>("Player").trigger);
		Assert.Equal("death", Get<AudioSource>("LevelsManager").clip.name);
		Assert.False(Shown("FailDialogue"));
		Run("wait 4.1");
		Assert.Equal("You Failed the Mission!!!", TextOf("FailMessage"));
	}

	[Fact]
	public void NextObjectiveShowsForThreeSeconds()
	{
		Level(1, 1);
		// This message shows without an Ok button and must close on its own within 3.1 s.
		Run("send GameController NextObjective_Message_Display");
		Assert.True(Shown("ObjectiveDialogue"));
		Assert.False(Shown("ObjectiveOk"));
		Assert.Equal("-> Drive Ambulance To Hospital!!!", TextOf("ObjectiveMessage"));
		Run("wait 3.1");
		Assert.False(Shown("ObjectiveDialogue"));
	}

	[Fact]
	public void EveryGroundAndWeatherCase()
	{
		Level(1, 1);
		// Going to snow and back to 1 checks that desert replaces every snow material. Ground 3
		// changes only the first field texture and the trees to green, and is stored.
		Run("send Terrain changeGround 2", "send Terrain changeGround 1");
		Assert.Equal(new[] { "desert_dirt_diff", "desert_moss_diff", "desert_rocks_diff", "desert_tread_diff" }, Get<MeshRenderer>("Field").materials.Select(m => m.name));
		Assert.Equal("rock", Get<MeshRenderer>("Rock1").material.name);
		Assert.Equal("tree_01_snow", Get<MeshRenderer>("Tree").material.name);
		Run("send Terrain changeGround 3");
		Assert.Equal(new[] { "grass_dirt_diff", "desert_moss_diff", "desert_rocks_diff", "desert_tread_diff" }, Get<MeshRenderer>("Field").materials.Select(m => m.name));
		Assert.Equal("tree_01_green", Get<MeshRenderer>("Tree").material.name);
		Assert.Equal(3, PlayerPrefs.GetInt("Ground"));

		Light sun = Get<Light>("Sun");
		// Weather 2 then 1 checks that sunny clears the snow sky, fog and effect and sets hard
		// shadows at intensity 1. Rain tints the sun and shows its effect. Dim halves the
		// intensity, hides the rain effect and is stored.
		Run("send Terrain changesky 2", "send Terrain changesky 1");
		Assert.Equal("sky_sunny", RenderSettings.skybox.name);
		Assert.False(RenderSettings.fog);
		Assert.False(Shown("SnowFx"));
		Assert.Equal(LightShadows.Hard, sun.shadows);
		Assert.Equal(1, sun.intensity);
		Run("send Terrain changesky 4");
		Assert.Equal("sky_rain", RenderSettings.skybox.name);
		Assert.True(Shown("RainFx"));
		Assert.Equal(new Color32(176, 170, 154, 255), sun.color);
		Run("send Terrain changesky 3");
		Assert.Equal("sky_dim", RenderSettings.skybox.name);
		Assert.False(Shown("RainFx"));
		Assert.Equal(0.5f, sun.intensity);
		Assert.Equal(3, PlayerPrefs.GetInt("Weather"));
	}

	[Fact]
	public void DustIsWhiteOnSnowAndStopsOffTheStreet()
	{
		// With Ground 2 the dust is white. Moving one wheel onto Field stops only that wheel's
		// particles, and the others keep emitting.
		PlayerPrefs.SetInt("Ground", 2);
		Level(1, 1);
		Run("touch Tractor1Wheel0 Street", "touch Tractor1Wheel1 Street", "touch Tractor1Wheel2 Street", "touch Tractor1Wheel3 Street");
		Run("set Tractor1 RCC_CarControllerV3 speed 5", "wait 0.02");
		Assert.Equal(Color.white, Get<ParticleSystem>("WheelParticle0").startColor);
		Run("touch Tractor1Wheel0 Field", "wait 0.02");
		Assert.False(Get<ParticleSystem>("WheelParticle0").enableEmission);
		Assert.True(Get<ParticleSystem>("WheelParticle1").enableEmission);
	}

	[Fact]
	public void LeavingTheToolDropsTheHoldAndTouchingItHidesTheEnterButton()
	{
		// Touching Tool1 hides the EnterTractor button that the tractor showed. Leaving the tool
		// after grabbing it must undo the hold fully: IK off, every hand weight at zero, the
		// tool's marker back and no Load offer at the Trolley.
		Level(1, 1);
		Run("touch Player Tractor1");
		Assert.True(Shown("EnterTractor"));
		Run("touch Player Tool1");
		Assert.False(Shown("EnterTractor"));
		Run("click IK", "wait 0.02", "leave Player Tool1", "wait 0.02");
		Assert.False(Get<IKControl>("Player").ikActive);
		Animator hands = Get<Animator>("Player");
		Assert.All(hands.ikPositionWeights.Values.Concat(hands.ikRotationWeights.Values), weight => Assert.Equal(0, weight));
		Assert.True(Shown("Tool1Marker"));
		Assert.False(Shown("IK"));
		Run("touch Player Trolley");
		Assert.False(Shown("Load"));
	}
}
