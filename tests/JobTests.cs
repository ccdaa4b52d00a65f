/*
 * Plays each of the game's jobs end to end through the host's text commands, from the mode picker
 * through vehicle and level choice to play, pause, failure and the cutscene. It checks what the
 * scripts leave in PlayerPrefs, the active scene and the objects shown. xUnit builds a new
 * GameTest for every test, so PlayerPrefs start empty and timeScale at 1. Within one test, prefs
 * and printed output carry over from step to step. Shown reads activeInHierarchy, so an object
 * under a hidden parent counts as hidden.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, played from its start.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void ChooseMode()
	{
		// The scene switch is expected only after 0.2 s, so right after the click the test checks
		// just the stored mode, the Loading panel and the click sound.
		Run("load ModeSelection", "click Mode1");
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.True(Shown("Loading"));
		Assert.Equal("click", Get<AudioSource>("Main Camera").clip.name);
		Run("wait 0.2");
		Assert.Equal("CarChooseScene", Scene);
	}

	[Fact]
	public void PickVehicle()
	{
		PlayerPrefs.SetInt("mode", 1);
		Run("load CarChooseScene");
		Assert.True(Shown("Tractor1"));
		Assert.False(Shown("Jeep1"));
		Assert.Equal(30, Get<OrbitCamera>("Main Camera").distance);
		// Mode 1 lists tractors with the camera at distance 30. Next moves to Tractor2, which has
		// no unlock pref here, so Play must open UnlockDialogue rather than Loading.
		Run("click Next");
		Assert.True(Shown("Tractor2"));
		Assert.False(Shown("Tractor1"));
		Assert.True(Shown("Panel7"));
		Run("click Play");
		Assert.True(Shown("UnlockDialogue"));
		Assert.False(Shown("Loading"));
		// Previous returns to Tractor1, index 0, which plays. Run returns all output since the
		// test began, so the interstitial line may have been printed at any step so far, not only
		// during this wait.
		Run("click Previous", "click Play");
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedCArs"));
		Assert.True(Shown("Loading"));
		Assert.False(Shown("Showcase"));
		Assert.Contains("interstitial", Run("wait 0.5"));
		Assert.Equal("LevelSelection3", Scene);
	}

	[Fact]
	public void PickLevel()
	{
		PlayerPrefs.SetInt("mode", 1);
		Run("load LevelSelection3");
		// Loading the tractor level list stores 1 in unlocking_tractor_pref, so only level 1 is
		// open. Clicking the locked Level2 keeps the scene, and Level1 loads GamePlay.
		Assert.Equal(1, PlayerPrefs.GetInt("unlocking_tractor_pref"));
		Assert.False(Shown("Lock1"));
		Assert.True(Shown("Lock2"));
		Run("click Level2");
		Assert.Equal("LevelSelection3", Scene);
		Run("click Level1");
		Assert.Equal("GamePlay", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void SetUpLevel()
	{
		// Mode 2 with vehicle 1 must bring up the second jeep, Jeep2, wired to the dashboard.
		// Level 13 must move Player and Vehicles onto its two start markers and show that level's
		// objective text.
		Level(2, 13, 1);
		Assert.True(Shown("Jeep2"));
		Assert.False(Shown("Tractor2"));
		Assert.Same(Get<RCC_CarControllerV3>("Jeep2"), Get<RCC_DashboardInputs>("Dashboard").currentCarController);
		Assert.True(Shown("Level13"));
		Assert.Equal(Find("Level13PlayerStart").transform.position, Find("Player").transform.position);
		Assert.Equal(Find("Level13VehicleStart").transform.position, Find("Vehicles").transform.position);
		Assert.Equal("Find And Drive Jeep!", TextOf("ObjectiveText"));
		Assert.Equal(Get<Levels_Objectives>("Level13").msg, TextOf("ObjectiveMessage"));
		Assert.True(Shown("Arrow2"));
	}

	[Fact]
	public void GetInAndOut()
	{
		// At level 7 every arrow stays off until the tractor is entered. With the tutorial prefs
		// cleared, entering also opens Tutorial, whose Ok leads to the objective dialogue. Getting
		// out reverses the walker, dashboard and control state.
		Level(1, 7);
		Assert.DoesNotContain(Get<Vehicle_Shift>("Player").Arrow_Object, arrow => arrow.activeSelf);
		Run("touch Player Tractor1");
		Assert.True(Shown("EnterTractor"));
		Run("click EnterTractor");
		Assert.False(Shown("Walker"));
		Assert.False(Shown("EnterTractor"));
		Assert.True(Shown("GetOut"));
		Assert.True(Shown("Dashboard"));
		Assert.True(Get<RCC_CarControllerV3>("Tractor1").canControl);
		Assert.True(Shown("Arrow7"));
		Assert.Equal("Go To Destination In Time!", TextOf("ObjectiveText"));
		Assert.True(Shown("Tutorial"));
		Run("click TutorialOk");
		Assert.True(Shown("ObjectiveDialogue"));
		Run("click GetOut");
		Assert.True(Shown("Walker"));
		Assert.False(Shown("Dashboard"));
		Assert.False(Shown("GetOut"));
		Assert.False(Get<RCC_CarControllerV3>("Tractor1").canControl);
	}

	[Fact]
	public void LevelTimer()
	{
		Level(1, 1);
		// The expected texts fit a 300-second count shown as whole minutes and seconds with no
		// zero padding. After 0.02 s, 299.98 s are left and read 4 : 59. After 299.52 s in all,
		// 0.48 s are left and read 0 : 0.
		Run("wait 0.02");
		Assert.Equal("4 : 59", TextOf("TimerText"));
		Run("wait 299.5");
		Assert.Equal("0 : 0", TextOf("TimerText"));
		Assert.Equal("Time's Up", TextOf("FailMessage"));
		Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
		Run("wait 2");
		Assert.Equal("LevelComplet", Scene);
	}

	[Fact]
	public void CompleteLevel()
	{
		Level(1, 1);
		// The expected steps are staggered. Markers and the switch button go at once. After 2.1 s
		// the tractor is kinematic and the main canvas hidden, after 4.1 s the completion text
		// shows, and after 7.1 s the coins are paid and the scene changes.
		Run("send GameController LevelCompleted");
		Assert.False(Shown("Level1Marker"));
		Assert.False(Shown("SwitchControl"));
		Run("wait 2.1");
		Assert.True(Get<Rigidbody>("Tractor1").isKinematic);
		Assert.False(Shown("MainCanvas"));
		Run("wait 2");
		Assert.Equal("Mission Completed!!!", TextOf("FailMessage"));
		Assert.Equal("complete", PlayerPrefs.GetString("LevelEnd"));
		Run("wait 3");
		// GetFloat gives 0 for a key stored with SetInt, so 200 here also shows the coins were
		// stored as a float.
		Assert.Equal(200, PlayerPrefs.GetFloat("TotalCoins"));
		Assert.Equal("LevelComplet", Scene);
	}

	[Fact]
	public void PauseResumeRestartHome()
	{
		Level(1, 1);
		// Run returns all output so far, so this only checks that a pause ad line has been printed
		// by now. Pausing sets timeScale to 0, and Resume puts back 1.
		Assert.Contains("pause ad", Run("click Pause"));
		Assert.True(Shown("PauseDialogue"));
		Assert.Equal(0, Time.timeScale);
		Run("click Resume");
		Assert.False(Shown("PauseDialogue"));
		Assert.Equal(1, Time.timeScale);
		// Restart reloads GamePlay with the pause dialogue closed, and Home leaves for the Home
		// scene.
		Run("click Pause", "click Restart");
		Assert.Equal("GamePlay", Scene);
		Assert.False(Shown("PauseDialogue"));
		Run("click Pause", "click Home");
		Assert.Equal("Home", Scene);
	}

	[Fact]
	public void ObjectiveDialogueAndControls()
	{
		Level(1, 1);
		// The first click on Objective only records tutorial1 = 1 and leaves the dialogue closed.
		// The second click opens the dialogue and hides MainCanvas.
		Run("click Objective");
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial1"));
		Assert.False(Shown("ObjectiveDialogue"));
		Run("click Objective");
		Assert.True(Shown("ObjectiveDialogue"));
		Assert.False(Shown("MainCanvas"));
		Run("click ObjectiveOk");
		Assert.False(Shown("ObjectiveDialogue"));
		Assert.Equal("fps", Get<MapCanvasController>("Minimap").player);
		// The crosshair is found by the name Instantiate gives a copy, the original's name
		// followed by (Clone).
		Assert.True(Shown("Crosshair(Clone)"));
		Assert.Equal("Fade", Get<Animation>("FadeBg").playing);
		Run("click Controls");
		Assert.True(Shown("MainCanvas"));
		Run("click SwitchControl");
		Assert.False(Shown("Crosshair(Clone)"));
		Run("click Controls");
		Assert.False(Shown("MainCanvas"));
	}

	[Fact]
	public void SettingsBar()
	{
		Level(1, 1);
		// Settings alternates two animations: opening plays SettingBar Animation, and closing
		// plays SettingBar1 Animation and also hides GroundBar. Weather and Ground each toggle
		// only their own bar.
		Run("click Settings");
		Assert.Equal("SettingBar Animation", Get<Animation>("SettingBar").playing);
		Assert.False(Shown("WeatherBar"));
		Assert.False(Shown("GroundBar"));
		Run("click Weather", "click Ground");
		Assert.True(Shown("WeatherBar"));
		Assert.True(Shown("GroundBar"));
		Run("click Weather");
		Assert.False(Shown("WeatherBar"));
		Run("click Settings");
		Assert.Equal("SettingBar1 Animation", Get<Animation>("SettingBar").playing);
		Assert.False(Shown("GroundBar"));
		Run("click Settings");
		Assert.Equal("SettingBar Animation", Get<Animation>("SettingBar").playing);
	}

	[Fact]
	public void PickGroundAndWeather()
	{
		// With Snow_Item_Status = 1, snow is selectable. Choosing a ground gives its button the
		// _selected sprite, resets the previous one to _normal and stores the ground index: Desert
		// 1, Snow 2.
		PlayerPrefs.SetInt("Snow_Item_Status", 1);
		Level(1, 1);
		Run("click Desert");
		Assert.Equal("Desert_selected", Get<Image>("Desert").sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("Ground"));
		Assert.Equal("click", Get<AudioSource>("Main Camera").clip.name);
		Run("click Snow");
		Assert.Equal("Desert_normal", Get<Image>("Desert").sprite.name);
		Assert.Equal("Snow_selected", Get<Image>("Snow").sprite.name);
		Assert.Equal(2, PlayerPrefs.GetInt("Ground"));
		// Nothing in this test unlocks weather 3, Cloudy, so the unlock dialogue is expected and
		// its button keeps the normal sprite.
		Run("send Environment selectWeather 3");
		Assert.True(Shown("EnvUnlockDialogue"));
		Assert.Equal("Cloudy_normal", Get<Image>("Cloudy").sprite.name);
	}

	[Fact]
	public void TerrainThemesAtStart()
	{
		// Stored Ground 2 and Weather 2 apply at load: snow textures, the snow sky, fog and the
		// snow effect. The Snow button is disabled, and with no Snow_Item_Status its lock stays
		// shown, while Desert stays usable.
		PlayerPrefs.SetInt("Ground", 2);
		PlayerPrefs.SetInt("Weather", 2);
		Level(1, 1);
		Assert.Equal(new[] { "snow_dirt_diff", "snow_moss_diff", "rocks_diff", "snow_tread_diff" }, Get<MeshRenderer>("Field").materials.Select(m => m.name));
		Assert.Equal("tree_03_snow", Get<MeshRenderer>("Tree").materials[2].name);
		Assert.Equal("snow_rock", Get<MeshRenderer>("Rock1").material.name);
		Assert.Equal("sky_snow", RenderSettings.skybox.name);
		Assert.True(RenderSettings.fog);
		Assert.True(Shown("SnowFx"));
		Assert.False(Get<Button>("Snow").interactable);
		Assert.False(Get<Image>("Snow").raycastTarget);
		Assert.True(Shown("SnowLock"));
		Assert.True(Get<Button>("Desert").interactable);
		Assert.False(Shown("DesertLock"));
	}

	[Fact]
	public void CarryToolToTrolley()
	{
		// The Trolley offers Load only while a tool is held. Touching Tool7 shows the IK button,
		// and clicking it parents the tool to Player at the right-hand IK point. Loading then
		// swaps Tool7 for Cargo11 and points the player to the destination.
		Level(1, 7);
		Run("touch Player Tool7");
		Assert.True(Shown("IK"));
		Assert.False(Shown("Tool7Marker"));
		Run("touch Player Trolley");
		Assert.False(Shown("Load"));
		Run("click IK", "wait 0.02");
		Assert.Equal(new Vector3(700, 1, 5), Find("Tool7").transform.position);
		Assert.Same(Find("Player").transform, Find("Tool7").transform.parent);
		Assert.False(Shown("IK"));
		Assert.Equal(new Vector3(700, 1, 5), Get<Animator>("Player").ikPositions[AvatarIKGoal.RightHand]);
		Run("touch Player Trolley");
		Assert.True(Shown("Load"));
		Run("click Load");
		Assert.True(Shown("Cargo11"));
		Assert.False(Shown("Tool7"));
		Assert.True(Shown("Arrow7"));
		Assert.Equal("Go To Destination In Time!", TextOf("ObjectiveText"));
	}

	[Fact]
	public void PickUpItem()
	{
		Level(1, 1);
		// PickText must still show at 2.9 s and be gone by 3.1 s, so the text lasts about three
		// seconds before the pickup is hidden too.
		Run("touch Pickup Tractor1");
		Assert.True(Shown("PickText"));
		Run("wait 2.9");
		Assert.True(Shown("PickText"));
		Run("wait 0.2");
		Assert.False(Shown("PickText"));
		Assert.False(Shown("Pickup"));
	}

	[Fact]
	public void WheelDust()
	{
		Level(1, 1);
		// With all four wheels on the Street, the fourth wheel's dust is parented to that wheel
		// and gets the street colour. It does not emit until the tractor's speed is set to 5.
		Run("touch Tractor1Wheel0 Street", "touch Tractor1Wheel1 Street", "touch Tractor1Wheel2 Street", "touch Tractor1Wheel3 Street", "wait 0.02");
		ParticleSystem dust = Get<ParticleSystem>("WheelParticle3");
		Assert.Same(Find("Tractor1Wheel3").transform, dust.transform.parent);
		Assert.Equal(new Color32(206, 161, 62, 200), dust.startColor);
		Assert.False(dust.enableEmission);
		Run("set Tractor1 RCC_CarControllerV3 speed 5", "wait 0.02");
		Assert.True(dust.enableEmission);
	}

	[Fact]
	public void ScrollTexture()
	{
		// Assert.Equal with precision 3 rounds both values to three decimals, so after one second
		// the offset's x must read 1.000 while y stays exactly 0.
		Level(1, 1);
		Run("wait 1");
		Vector2 offset = Get<MeshRenderer>("Belt").material.GetTextureOffset("_MainTex");
		Assert.Equal(1, offset.x, 3);
		Assert.Equal(0, offset.y);
	}

	[Fact]
	public void FollowObject()
	{
		Level(1, 7);
		// One frame into level 7 the IK target is expected at (700, 0, 0).
		Run("wait 0.02");
		Assert.Equal(new Vector3(700, 0, 0), Find("IKTarget").transform.position);
	}

	[Fact]
	public void Cutscene()
	{
		PlayerPrefs.SetInt("mode", 1);
		PlayerPrefs.SetInt("Level", 1);
		Run("load Cutscene");
		// The cutscene opens with a fade from amount 1 over 1 s and gives way to GamePlay between
		// 49.9 s and 50.1 s. Skip loads GamePlay at once.
		Assert.Equal("CameraFadeFrom(1, 1)", iTween.lastFade);
		Run("wait 49.9");
		Assert.Equal("Cutscene", Scene);
		Run("wait 0.2");
		Assert.Equal("GamePlay", Scene);
		Run("load Cutscene", "click Skip");
		Assert.Equal("GamePlay", Scene);
	}
}
