// The host's scenes: each builds what its scripts reference, wired as the inspector would, with
// blank placeholders for the art (materials, sprites, clips named as the scripts expect).
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects and wires their fields directly; Engine.Load runs Awake and Start
/// only after the builder returns, so every script already holds its references when its Awake and
/// Start run.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// These names are only load targets; their builders make nothing, so loading one just
		// empties the scene.
		foreach (string empty in new[] { "Home", "MAinMenu", "Levels", "LevelComplet" })
		{
			Engine.Register(empty, () => { });
		}
		Engine.Register("ModeSelection", ModeSelection);
		Engine.Register("CarChooseScene", CarChooseScene);
		// The two level-selection scenes differ only in their first level number, giving buttons
		// 1-10 and 11-20, the tractor and jeep levels that GamePlay builds.
		Engine.Register("LevelSelection3", () => LevelSelection(1));
		Engine.Register("LevelSelection4", () => LevelSelection(11));
		Engine.Register("GamePlay", GamePlay);
		Engine.Register("Cutscene", Cutscene);
	}

	/// <summary>
	/// An object made inactive can still be found by Named, but Awake and Start skip it while it is
	/// not active in the hierarchy.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// Returns the one component added, so callers wire the script directly.
	/// </summary>
	static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// The Image is added alongside the Button so that the SwitchControl and picker code can reach
	/// its sprite; every call given becomes a click listener, so one click can reach several
	/// scripts.
	/// </summary>
	static Button MakeButton(string name, GameObject parent, bool active, params UnityAction[] calls)
	{
		GameObject made = Make(name, parent, active);
		made.AddComponent<Image>();
		Button button = made.AddComponent<Button>();
		foreach (UnityAction call in calls)
		{
			button.onClick.AddListener(call);
		}
		return button;
	}

	/// <summary>
	/// An asset is a blank object carrying only its name, which is what Format prints for it.
	/// </summary>
	static T Asset<T>(string name) where T : Object, new() => new T { name = name };

	/// <summary>
	/// One material per name, so entry i of the array is named names[i].
	/// </summary>
	static Material[] Materials(params string[] names) => names.Select(Asset<Material>).ToArray();

	/// <summary>
	/// The MainCamera tag lets Camera.main find this object, and its AudioSource is the one that
	/// CurrentCash.ClickSound plays on.
	/// </summary>
	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return camera;
	}

	static void ModeSelection()
	{
		MainCamera();
		ModeSelection mode = Make<ModeSelection>("ModeSelection");
		mode.clickSound = Asset<AudioClip>("click");
		mode.loadingImage = Make("Loading", null, false);
		for (int m = 1; m <= 3; m++)
		{
			// chosen copies m on each pass, so each lambda keeps its own mode 1, 2 or 3; capturing
			// m itself would leave every button with the final value 4.
			int chosen = m;
			MakeButton("Mode" + m, null, true, () => mode.myBtnUpFunctions(chosen));
		}
		MakeButton("Back", null, true, mode.Back_Butten);
		MakeButton("Menu", null, true, mode.BackButton_OnClickListener);
	}

	static void CarChooseScene()
	{
		OrbitCamera orbit = MainCamera().AddComponent<OrbitCamera>();
		orbit.target = Make("OrbitTarget").transform;
		// OrbitCamera's LateUpdate puts the camera at the target's z minus 20.
		orbit.distance = 20;
		CarSelectionScript cars = Make<CarSelectionScript>("CarSelection");
		cars.orbit_camera = orbit;
		cars.UnlockDialogue = Make("UnlockDialogue", null, false);
		cars.WatchVideo_Dialogue = Make("WatchVideoDialogue", null, false);
		cars.NoVideo_Dialogue = Make("NoVideoDialogue", null, false);
		cars.Loading_image = Make("Loading", null, false);
		cars.ClickSound = Asset<AudioClip>("click");
		GameObject showcase = Make("Showcase");
		cars.All_Items = new GameObject[10];
		cars.Item_Buttons = new Items_[10];
		for (int i = 0; i < 10; i++)
		{
			// Entries 0-5 are Jeep1-Jeep6 and entries 6-9 are Tractor1-Tractor4; for example, i =
			// 7 gives Tractor2.
			string vehicle = i < 6 ? "Jeep" + (i + 1) : "Tractor" + (i - 5);
			cars.All_Items[i] = Make(vehicle, showcase, i == 0);
			// Each item sits under its own panel, and only Panel0 starts active, so only Jeep1Item
			// is awakened at load.
			cars.Item_Buttons[i] = Make<Items_>(vehicle + "Item", Make("Panel" + i, null, i == 0));
			// Jeep1 and Tractor1 (i = 0 and i = 6) are free, and their Awake writes the
			// _Item_Status pref; the others read that pref, so an unlock stored in prefs carries
			// over.
			cars.Item_Buttons[i].Item_Status = i == 0 || i == 6;
			cars.Item_Buttons[i].UnlockDialogue = cars.UnlockDialogue;
		}
		cars.Forward_Btn = MakeButton("Next", null, true, cars.SelectNext);
		cars.Reverse_Btn = MakeButton("Previous", null, true, cars.SelectPrev);
		MakeButton("Play", null, true, cars.PlayBtn);
		MakeButton("Back", null, true, cars.Back_Btn);
		MakeButton("Free", null, true, cars.Goes_Free_Mode);
		MakeButton("Career", null, true, cars.Goes_Career_Mode);
		MakeButton("Levels", null, true, cars.Goes_Butten);
	}

	static void LevelSelection(int first)
	{
		MainCamera();
		MissionSelection levels = Make<MissionSelection>("MissionSelection");
		levels.loadingImage = Make("Loading", null, false);
		levels.Buttons = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// level copies first + i on each pass; in LevelSelection4, i = 3 calls
			// myBtnUpFunctions(14).
			int level = first + i;
			levels.Buttons[i] = MakeButton("Level" + level, null, true, () => levels.myBtnUpFunctions(level)).gameObject;
			// Each level button has a Lock child named by its level number, such as Lock14.
			Make("Lock" + level, levels.Buttons[i]);
		}
		MakeButton("Back", null, true, levels.Back_Butten);
		MakeButton("Menu", null, true, levels.BackButton_OnClickListener);
	}

	static void Cutscene()
	{
		MainCamera();
		timeScale cutscene = Make<timeScale>("Cutscene");
		cutscene.Loading = Make("Loading", null, false);
		cutscene.SkipBtn = MakeButton("Skip", null, true, cutscene.Skip).gameObject;
	}

	static void GamePlay()
	{
		MainCamera();
		// The render settings are set at build time, so show prints them from the first frame.
		RenderSettings.skybox = Asset<Material>("default_sky");
		RenderSettings.fog = false;
		GameController game = Make<GameController>("GameController");
		SurvivalLevelsManager manager = Make<SurvivalLevelsManager>("LevelsManager");
		manager.audio_ = manager.gameObject.AddComponent<AudioSource>();
		GameObject mainCanvas = Make("MainCanvas");
		GameObject generalCanvas = Make("GeneralCanvas");
		Text objectiveText = Make<Text>("ObjectiveText", generalCanvas);

		// Vehicles: 0-3 tractors, 4-9 jeeps, each with four wheels that raise dust.
		GameObject dust = Make("Dust", Make("Prefabs", null, false));
		dust.AddComponent<ParticleSystem>();
		// Street is a bare tagged collider that a wheel can be made to touch.
		Make<Collider>("Street").gameObject.tag = "Street";
		GameObject vehicles = Make("Vehicles");
		for (int i = 0; i < 10; i++)
		{
			// Vehicles 0-3 are Tractor1-Tractor4 and vehicles 4-9 are Jeep1-Jeep6; i = 5 gives
			// Jeep2, and every vehicle starts inactive.
			GameObject vehicle = Make(i < 4 ? "Tractor" + (i + 1) : "Jeep" + (i - 3), vehicles, false);
			vehicle.tag = "Vehicle";
			// Because the vehicle's collider is a trigger, touching it sends OnTriggerEnter and
			// OnTriggerStay to both sides.
			vehicle.AddComponent<Collider>().isTrigger = true;
			vehicle.AddComponent<Rigidbody>();
			vehicle.AddComponent<RCC_CarControllerV3>();
			vehicle.AddComponent<RCCEnterExitCar>();
			ParticleEmitter emitter = vehicle.AddComponent<ParticleEmitter>();
			emitter.carParticles = new ParticleEmitter.CarParticles { brakeParticlePerfab = dust };
			// The four wheels are child WheelColliders named Tractor1Wheel0 to Tractor1Wheel3, and
			// each one serves as both the wheel's transform and its collider.
			emitter.wheels = Enumerable.Range(0, 4).Select(w => Make<WheelCollider>(vehicle.name + "Wheel" + w, vehicle))
				.Select(wheel => new ParticleEmitter.WheelComponent { wheel = wheel.transform, collider = wheel }).ToArray();
		}

		// Levels 1-10 for the tractor, 11-20 for the jeep: player start, vehicle start, goal, marker.
		manager.AllLevels = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			GameObject level = manager.AllLevels[i] = Make("Level" + (i + 1), null, false);
			string[] parts = { "PlayerStart", "VehicleStart", "Goal", "Marker" };
			for (int p = 0; p < parts.Length; p++)
			{
				// Level n's parts lie at x = 100n with z = 0, 10, 20 and 30 in order, so
				// Level3Goal is at (300, 0, 20).
				Make(level.name + parts[p], level).transform.position = new Vector3(100 * (i + 1), 0, 10 * p);
			}
			Levels_Objectives objectives = level.AddComponent<Levels_Objectives>();
			// Reflection sets the one flag for this level: i = 4 sets Is_Tractor_Level5 and i = 12
			// sets Is_Jeep_Level3; a name outside the declared fields would make GetField return
			// null and the build fail.
			typeof(Levels_Objectives).GetField(i < 10 ? "Is_Tractor_Level" + (i + 1) : "Is_Jeep_Level" + (i - 9)).SetValue(objectives, true);
			objectives.msg = "Level " + (i + 1) + ": reach the destination in time.";
		}

		// The player walks, gets in and out, and carries a tool in mode 1.
		GameObject player = Make("Player");
		player.tag = "Player";
		player.AddComponent<Collider>();
		player.AddComponent<Animator>();
		Vehicle_Shift shift = player.AddComponent<Vehicle_Shift>();
		IKControl ik = player.AddComponent<IKControl>();
		shift.ThirdPerson_ = Make("Walker", player);
		// The same EnterTractor button goes to both Vehicle_Shift and GetIn, and its click reaches
		// both shift.Control_Shift and manager.GetIn.
		shift.Control_Switch = player.AddComponent<GetIn>().Control_Switch = MakeButton("EnterTractor", null, false, shift.Control_Shift, manager.GetIn).gameObject;
		shift.Jeep_Switch = MakeButton("EnterJeep", null, false, shift.Control_Shift, manager.GetIn).gameObject;
		shift.Player_Switch_ = MakeButton("GetOut", null, false, shift.Control_Shift, manager.GetOut).gameObject;
		GameObject dashboard = Make("Dashboard");
		dashboard.AddComponent<RCC_DashboardInputs>();
		shift.Vehicle_Object = new[] { dashboard, Make("VehicleControls") };
		shift.charcter_object = new[] { Make("CharacterControls") };
		// Twenty arrows, Arrow1 to Arrow20, start hidden.
		shift.Arrow_Object = Enumerable.Range(1, 20).Select(a => Make("Arrow" + a, null, false)).ToArray();
		shift.Objective_Text = objectiveText;
		manager.vehicle = vehicles;
		manager.player = player;
		manager.game_Controller = game;
		manager.Objective_Text = objectiveText;
		manager.Tutorial = Make("Tutorial", null, false);
		MakeButton("TutorialOk", manager.Tutorial, true, game.Toturial_Ok_Butten);

		// Tools (tool n in tractor level n, after its four parts), the trolley they are loaded on,
		// a pickup, a scrolling belt and an IK target.
		Button ikButton = MakeButton("IK", null, false, () => ik.setIk(true), ik.setToolPosition);
		ik.activebutton = ikButton.gameObject;
		ik.lookobj = new Transform[10];
		for (int i = 0; i < 10; i++)
		{
			// Tool n is a child of Level n, so it is active only while that level is; it sits at x
			// = 100n, z = 5, between that level's player start (z 0) and vehicle start (z 10).
			IKActivation tool = Make<IKActivation>("Tool" + (i + 1), manager.AllLevels[i]);
			tool.gameObject.AddComponent<Collider>();
			tool.transform.position = new Vector3(100 * (i + 1), 0, 5);
			Make(tool.name + "Marker", tool.gameObject);
			tool.ikButton = ikButton.gameObject;
			tool.player = player;
			tool.activation = true;
			// lookobj[i] holds Tool i+1.
			ik.lookobj[i] = tool.transform;
		}
		Detection trolley = Make<Detection>("Trolley");
		trolley.gameObject.AddComponent<Collider>();
		GameObject cargo = Make("Cargo", trolley.gameObject);
		// The fourteen cargo pieces, Cargo1 to Cargo14, start hidden under Cargo.
		for (int c = 1; c <= 14; c++)
		{
			Make("Cargo" + c, cargo, false);
		}
		trolley.bu = MakeButton("Load", null, false, trolley.loadToTrolley).gameObject;
		trolley.player = player;
		trolley.object_Text = objectiveText;
		Pick pickup = Make<Pick>("Pickup");
		pickup.gameObject.AddComponent<Collider>().isTrigger = true;
		pickup.PickText = Make("PickText", null, false);
		MeshRenderer belt = Make<MeshRenderer>("Belt");
		// The belt has a material of its own, so any texture offset set on it appears in show.
		belt.material = Asset<Material>("belt");
		belt.gameObject.AddComponent<scrollUv>();
		Make<testIK>("IKTarget").oj = player;

		// The game's dialogues, canvases and controls.
		game.Vehicle = vehicles;
		game.MAinCanvas = mainCanvas;
		game.GeneralCanvas = generalCanvas;
		game.PauseDialogue = Make("PauseDialogue", null, false);
		MakeButton("Resume", game.PauseDialogue, true, game.Resume);
		MakeButton("Restart", game.PauseDialogue, true, game.Refresh);
		MakeButton("Home", game.PauseDialogue, true, game.LoadHome);
		game.ObjectiveDialogue = Make("ObjectiveDialogue", null, false);
		GameObject objectivePanel = Make("ObjectivePanel", game.ObjectiveDialogue);
		Make<Text>("ObjectiveTitle", objectivePanel);
		// The objective message Text belongs to the manager, while its dialogue and OK button
		// belong to the game controller.
		manager.ObjectiveDialogue_text = Make<Text>("ObjectiveMessage", objectivePanel);
		game.ObjectiveDialogue_Ok_Btn = MakeButton("ObjectiveOk", game.ObjectiveDialogue, true, game.ObjectiveDialogueOk_Button_Click);
		game.FailDialogue = Make("FailDialogue", null, false);
		Make<Text>("FailTitle", game.FailDialogue);
		Make<Image>("FailIcon", game.FailDialogue);
		Make<Text>("FailMessage", game.FailDialogue);
		game.mini_map = Make<MapCanvasController>("Minimap", generalCanvas);
		game.GeneralCanvas_Objects = new[] { game.mini_map.gameObject, Make("Speedometer", generalCanvas) };
		Timer timer = Make<Timer>("TimerText", generalCanvas);
		timer.gameObject.AddComponent<Text>();
		timer.game_contr = game;
		game.Jeep_Character = shift.ThirdPerson_;
		game.ThirdpersonPlayer_ = player;
		game.fade_Bg = Make<Animation>("FadeBg", null, false);
		game.fade_Bg.AddClip(Asset<AnimationClip>("Fade"), "Fade");
		game.SwitchControl_Btn = MakeButton("SwitchControl", mainCanvas, true, game.SwitchControls).GetComponent<Image>();
		game.PlayerControl_Btn = Make("PlayerControl", mainCanvas);
		// One manager fills both All_Levels and slm.
		game.All_Levels = game.slm = manager;
		game.Cross_Hair_Obj = Make("Crosshair(Clone)");
		game.deathSound = Asset<AudioClip>("death");
		game.Vehicle_obj = shift.Vehicle_Object;
		Animation settingBar = Make<Animation>("SettingBar", mainCanvas);
		// Each clip is added under its own name, so the Animation indexer and Play by name find
		// it.
		settingBar.AddClip(Asset<AnimationClip>("SettingBar Animation"), "SettingBar Animation");
		settingBar.AddClip(Asset<AnimationClip>("SettingBar1 Animation"), "SettingBar1 Animation");
		game.settingBar = settingBar.gameObject;
		game.weartherBar = Make("WeatherBar", game.settingBar);
		game.groundBar = Make("GroundBar", game.settingBar);
		MakeButton("Pause", mainCanvas, true, game.PauseAction);
		MakeButton("Settings", mainCanvas, true, game.showButtonClick);
		MakeButton("Weather", mainCanvas, true, game.weartherButtonClick);
		MakeButton("Ground", mainCanvas, true, game.groundButtonClick);
		MakeButton("Objective", generalCanvas, true, game.Tutorial_Or_Objective_Dialogue);
		MakeButton("Controls", generalCanvas, true, game.Hide_Or_Display_Controlls);

		// The terrain's themes and the setting bar's ground and weather pickers.
		Terrian terrain = Make<Terrian>("Terrain");
		MeshRenderer field = Make<MeshRenderer>("Field");
		field.gameObject.AddComponent<Collider>();
		// The Field's four materials form the starting ground set, and terrain.ground holds only
		// this one renderer.
		field.materials = Materials("dirt_diff", "moss_diff", "rocks_diff", "tread_diff");
		terrain.ground = new[] { field };
		terrain.All_rocks = Make("Rocks");
		for (int r = 1; r <= 2; r++)
		{
			Make<MeshRenderer>("Rock" + r, terrain.All_rocks).material = Asset<Material>("rock");
		}
		MeshRenderer tree = Make<MeshRenderer>("Tree");
		tree.materials = Materials(Enumerable.Range(1, 5).Select(t => "tree_0" + t).ToArray());
		terrain.trees = new[] { tree };
		// Ten materials: tree_01_green to tree_05_green at indices 0-4, then tree_01_snow to
		// tree_05_snow at indices 5-9.
		terrain.treesMaterial = Materials(new[] { "_green", "_snow" }.SelectMany(kind => Enumerable.Range(1, 5).Select(t => "tree_0" + t + kind)).ToArray());
		terrain.grass = Materials("grass_dirt_diff");
		terrain.snow = Materials("snow_dirt_diff", "snow_moss_diff", "snow_tread_diff");
		terrain.desert = Materials("desert_dirt_diff", "desert_rocks_diff", "desert_moss_diff", "desert_tread_diff");
		terrain.snow_rocks_mat = Asset<Material>("snow_rock");
		terrain.skybox = Materials("sky_sunny", "sky_snow", "sky_rain", "sky_dim");
		terrain.rain = new[] { Make("RainFx", null, false) };
		terrain.snowfall = new[] { Make("SnowFx", null, false) };
		terrain.sun = Make("Sun");
		terrain.sun.AddComponent<Light>();
		Enviroment environment = Make<Enviroment>("Environment");
		environment.unlockDialogue = Make("EnvUnlockDialogue", null, false);
		environment.current_cash = Make<CurrentCash>("CurrentCash");
		environment.current_cash.clickSound = Asset<AudioClip>("click");
		// Each picker button gets a sprite named <name>_normal, an Items_ whose Awake reads or
		// writes the <name>_Item_Status pref, and a hidden <name>Lock child.
		GameObject Picker(string name, GameObject bar, bool free, UnityAction select, UnityAction apply)
		{
			GameObject button = MakeButton(name, bar, true, select, apply).gameObject;
			button.GetComponent<Image>().sprite = Asset<Sprite>(name + "_normal");
			Items_ item = button.AddComponent<Items_>();
			item.Item_Status = free;
			item.UnlockDialogue = environment.unlockDialogue;
			Make(name + "Lock", button, false);
			return button;
		}
		string[] grounds = { "Desert", "Snow", "Grass" }, weathers = { "Sunny", "SnowFall", "Cloudy", "Rain" };
		// g is a lambda parameter, so each closure keeps its own index: Desert (g = 0) is the only
		// free ground and calls selectGround(1) and changeGround(1), while Grass passes 3.
		environment.Item_Ground = grounds.Select((name, g) => Picker(name, game.groundBar, g == 0, () => environment.selectGround(g + 1), () => terrain.changeGround(g + 1))).ToArray();
		environment.Image_Ground = grounds.Select(name => Asset<Sprite>(name + "_selected")).ToArray();
		// The weathers follow the same pattern: Sunny is free, and Rain passes 4.
		environment.Item_Weather = weathers.Select((name, w) => Picker(name, game.weartherBar, w == 0, () => environment.selectWeather(w + 1), () => terrain.changesky(w + 1))).ToArray();
		environment.Image_Weather = weathers.Select(name => Asset<Sprite>(name + "_selected")).ToArray();
		// settingBar lists the three ground pickers and then the four weather pickers, seven in
		// all.
		terrain.settingBar = environment.Item_Ground.Concat(environment.Item_Weather).ToArray();
	}
}
