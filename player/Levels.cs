// The host's part that scene files play in the engine: each level's objects, with the names, tags
// and inspector fields that the scripts look up or read. No art: a texture is a named blank Texture2D,
// a sound a blank AudioClip of some length.
using UnityEngine;

/// <summary>
/// Builds every level's scene in code, with one builder per level. Engine runs a builder while it
/// collects the new scripts, so none of their Awakes run until the whole level exists and the
/// fields set here are filled.
/// </summary>
public static class Levels
{
	// In build order: Game.LoadNewLevel loads index 1.
	public static void Register()
	{
		// The order of these calls gives each level its index: Opening 0, Level1 1, MainMenu 2,
		// Ending 3, Level2 4, Cell 5. Program.Begin(null) therefore loads Opening, and moving a
		// line here renumbers every level after it.
		Engine.AddLevel("Opening", () => Make("opening").AddComponent<playingtrailer>());
		Engine.AddLevel("Level1", () => Mission(false));
		Engine.AddLevel("MainMenu", MainMenu);
		Engine.AddLevel("Ending", Ending);
		Engine.AddLevel("Level2", () => Mission(true));
		Engine.AddLevel("Cell", () => Make("cell").AddComponent<TrailerCell>());
	}

	/// <summary>
	/// The position is set before any parent is attached, and an object made without a parent stays
	/// at the top of the hierarchy.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y, z);
		if (parent != null)
		{
			o.transform.parent = parent.transform;
		}
		return o;
	}

	/// <summary>
	/// Engine.Active and Engine.All skip an inactive object, so its scripts get no messages until
	/// something calls SetActive(true). Engine.Named still finds it.
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject o = Make(name);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// The size runs along x, y and z as width, height and length. A trigger box marks a zone
	/// rather than a solid. The same object is returned so a call can be chained, as in
	/// Box(Make(...)).AddComponent.
	/// </summary>
	static GameObject Box(GameObject o, float width, float height, float length, bool trigger = false)
	{
		Collider box = o.AddComponent<Collider>();
		box.size = new Vector3(width, height, length);
		box.isTrigger = trigger;
		return o;
	}

	/// <summary>
	/// The collider is a child of the car at height 0.6. The visual Wheel object is made at the
	/// origin with no parent and is linked to the collider only through wCollider. The collider is
	/// returned so Mission can put it straight into Car's wheel fields.
	/// </summary>
	static WheelCollider Wheel(GameObject car, string name, float x, float z)
	{
		WheelCollider wheel = Make(name + " collider", "Untagged", x, 0.6f, z, car).AddComponent<WheelCollider>();
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.3f;
		Make(name + " wheel").AddComponent<Wheel>().wCollider = wheel;
		return wheel;
	}

	/// <summary>
	/// The pad is a 100 by 100 square whose corner (x, y) is its bottom-left, in touch coordinates.
	/// Program.PadCentre aims at its middle, so the Gas Pad at 904, 20 is held at (954, 70).
	/// </summary>
	static void Pad(string name, float x, float y)
	{
		GameObject pad = Make(name);
		pad.AddComponent<GUITexture>().pixelInset = new Rect(x, y, 100, 100);
		pad.AddComponent<Joystick>();
	}

	// Level1 and Level2: the same yard; the second's car bay is a Garage and its trailer bay a
	// ParkingSpot, which ends the game.
	static void Mission(bool last)
	{
		// The box is centred at -0.5 and is 1 high, so the ground's top face lies at y = 0.
		Box(Make("ground", "ground", 0, -0.5f, 0), 200, 1, 200);

		GameObject car = Box(Make("car", "car", 0, 1, 0), 2, 1.5f, 4);
		car.AddComponent<Rigidbody>();
		Car driver = car.AddComponent<Car>();
		driver.maxAngle = 30;
		driver.turnSpeed = 60;
		driver.brakeTorque = 1000;
		// The four wheels sit 0.9 to each side and 1.4 forward or back, inside the car body's 2 by
		// 4 footprint.
		driver.frontRight = Wheel(car, "front right", 0.9f, 1.4f);
		driver.frontLeft = Wheel(car, "front left", -0.9f, 1.4f);
		driver.backRight = Wheel(car, "back right", 0.9f, -1.4f);
		driver.backLeft = Wheel(car, "back left", -0.9f, -1.4f);
		// The four carsensor children sit near the body's corners at ±0.8 x and ±1.8 z. They get
		// no collider, only a name and a tag for scripts to find.
		foreach (Vector3 p in new[] { new Vector3(0.8f, 1, 1.8f), new Vector3(-0.8f, 1, 1.8f), new Vector3(0.8f, 1, -1.8f), new Vector3(-0.8f, 1, -1.8f) })
		{
			Make("carsensor", "carsensor", p.x, p.y, p.z, car);
		}
		// The hook is centred at z -2.3 and is 0.3 deep, so it spans -2.45 to -2.15. The car body
		// ends at -2, so the hook sits just behind it.
		Box(Make("hook", "hook", 0, 0.8f, -2.3f, car), 0.3f, 0.3f, 0.3f);

		// The guide is not a child of the car. It starts at z -3, just behind the hook, and
		// carries the trailer as its child.
		GameObject guide = Make("guide", "guide", 0, 0.8f, -3);
		guide.AddComponent<Rigidbody>();
		guide.AddComponent<Guide>().connectSpeed = 2;
		// The trailer is 8 long and centred at z -7.5, so it spans -11.5 to -3.5 behind the guide.
		GameObject trailer = Box(Make("trailer", "trailer", 0, 1.2f, -7.5f, guide), 2.4f, 1, 8);
		trailer.AddComponent<Rigidbody>();
		trailer.AddComponent<Trailer>();
		// Four sensors sit near the trailer's corners at z -4 and -11, and a fifth sits at its
		// middle, -7.5.
		foreach (Vector3 p in new[] { new Vector3(1, 1, -4), new Vector3(-1, 1, -4), new Vector3(1, 1, -11), new Vector3(-1, 1, -11), new Vector3(0, 1, -7.5f) })
		{
			Make("sensor", "sensor", p.x, p.y, p.z, trailer);
		}
		foreach (string name in new[] { "crate1", "crate2" })
		{
			// Both crates are tagged "crate" and are children of the trailer. Only their names
			// differ, and the name picks z -5 for crate1 and z -8 for crate2.
			GameObject crate = Box(Make(name, "crate", 0, 2.1f, name == "crate1" ? -5 : -8, trailer), 1, 1, 1);
			crate.AddComponent<Rigidbody>();
			crate.AddComponent<Cargo>();
		}

		Box(Make("cone", "cone", 6, 0.6f, 10), 1, 1, 1);
		Box(Make("wall", "wall", -6, 1.6f, 10), 1, 3, 4);
		// The gate's Animator starts disabled. GatePass sits on a trigger at z 18, three units
		// before the gate, and is handed the gate object.
		GameObject gate = Make("gate", "Untagged", 0, 2, 21);
		gate.AddComponent<Animator>().enabled = false;
		Box(Make("gate trigger", "Untagged", 0, 1, 18), 4, 2, 1, true).AddComponent<GatePass>().gatePass = gate;

		// Both bays are triggers a little larger than what they take. The car bay is 5 long
		// against the car's 4. The trailer bay is 9 long against the trailer's 8 and sits at z
		// -7.5 like the trailer, only 20 units to the side.
		GameObject carBay = Box(Make("car bay", "Untagged", 10, 1, 0), 3, 2, 5, true);
		GameObject trailerBay = Box(Make("trailer bay", "Untagged", 20, 1, -7.5f), 3, 2, 9, true);
		if (last)
		{
			carBay.AddComponent<Garage>().parkCar = true;
			trailerBay.AddComponent<ParkingSpot>();
		}
		else
		{
			carBay.AddComponent<CarParkingSpot>();
			trailerBay.AddComponent<Garage>().parkTrailer = true;
		}

		// Scripts find the pads by these names. Steering sits at the bottom left and gas, brake
		// and boost at the right; the right edge, 904 + 100 = 1004, stays inside the 1024-pixel
		// screen.
		Pad("Gas Pad", 904, 20);
		Pad("Brake Pad", 784, 20);
		Pad("SteerLeft", 20, 20);
		Pad("SteerRight", 140, 20);
		Pad("Connect Pad", 400, 20);
		Pad("BoostButton", 904, 140);

		// The camera carries the MainCamera tag and follows the car through SmoothFollow.
		GameObject mainCam = Make("Main Camera", "MainCamera", 0, 6, -10);
		mainCam.AddComponent<ComponentOnOff>();
		mainCam.AddComponent<SmoothFollow>().target = car.transform;

		GameObject game = Make("game", "game");
		Game rules = game.AddComponent<Game>();
		rules.skin = new GUISkin();
		rules.timeLeft = 180;
		rules.timerDelay = 3;
		// The two textures are 0 by 0 blanks, told apart only by their names.
		rules.connectedTex = new Texture2D(0, 0) { name = "connected" };
		rules.disConnectedTex = new Texture2D(0, 0) { name = "disconnected" };
		// GUI rects are in pixels from the top left, unlike the pads. Restart at x 900, pause at
		// 790, mirror at 680 and camera switch at 570 form one row along the top.
		rules.buttonRestartLevelRect = new Rect(900, 10, 100, 50);
		rules.buttonRestartLevelStyle = "restart";

		GameplayMenu menu = game.AddComponent<GameplayMenu>();
		menu.buttonPauseRect = new Rect(790, 10, 100, 50);
		menu.buttonPauseStyle = "pause";
		menu.buttonResumeRect = new Rect(40, 300, 200, 60);
		menu.buttonResumeStyle = "resume";
		menu.buttonMainMenuRect = new Rect(40, 380, 200, 60);
		menu.buttonMainMenuStyle = "mainmenu";
		// The pause plane, the mirror and the orbit camera start inactive. The front camera,
		// arrow, jack, blocker, windscreen and help text start active.
		menu.planeGameObject = Hidden("pause plane");
		menu.TrailerConnectMessage = "connecthint";
		menu.sideMirrorObject = Hidden("mirror");
		menu.sideMirrorStyle = "sidemirror";
		menu.sideMirrorRect = new Rect(680, 10, 100, 50);
		menu.frontCameraObject = Make("front camera");
		menu.mainCam = mainCam;
		menu.arrowObject = Make("arrow");
		menu.jackObject = Make("jack");
		menu.BlockerObject = Make("blocker");
		menu.boostSound = Make("boost sound").AddComponent<AudioSource>();
		// The clip is 1 second long, so the boost sound's isPlaying stays true for one second
		// after each Play.
		menu.boostSound.clip = new AudioClip { name = "boost", length = 1 };
		menu.WindScreenObject = Make("windscreen");
		// The windscreen gets a Renderer so that its material, white by default, can be read and
		// changed.
		menu.WindScreenObject.AddComponent<Renderer>();
		menu.carspeed = car;
		menu.helpText = Make("help text");
		menu.camerOrbitMode = Hidden("orbit camera");
		menu.camerSwtichButtonStyle = "camera";
		menu.camerSwtichButtonRect = new Rect(570, 10, 100, 50);
	}

	static void MainMenu()
	{
		GameObject menu = Make("menu");
		uiController links = menu.AddComponent<uiController>();
		// The foreground rect covers the whole 1024 by 768 screen.
		links.forgroundRect = new Rect(0, 0, 1024, 768);
		links.forgroundStyle = "foreground";
		links.downloadnowButtonRect = new Rect(40, 600, 200, 80);
		links.downloadnowButtonStyle = "downloadnow";
		links.helpButtonRect = new Rect(784, 600, 200, 80);
		links.helpStyle = "help";

		QuitButtonFunction quit = menu.AddComponent<QuitButtonFunction>();
		// The quit window is centred on the screen: 312 + 400 / 2 = 512 and 234 + 300 / 2 = 384.
		quit.quitWindowRect = new Rect(312, 234, 400, 300);
		quit.yesButtonRect = new Rect(50, 200, 120, 60);
		quit.noButtonRect = new Rect(230, 200, 120, 60);
		quit.quitLableRect = new Rect(50, 50, 300, 60);
		quit.quitLableStyle = "quitlabel";
		quit.mySkin = new GUISkin();

		LoadingScreen loading = Make("loading screen").AddComponent<LoadingScreen>();
		// This name must match a registered level. For a name not found, LoadLevelAsync only logs
		// a message, and no level loads.
		loading.leveToLoad = "Level1";
		loading.background = Make("loading background");
		loading.startButtonRect = new Rect(412, 600, 200, 80);
		loading.startButtonStyle = "start";
		// This AudioSource has no clip, so Play sets its end to the current time and isPlaying is
		// false at once.
		loading.TractorStartup = Make("tractor startup").AddComponent<AudioSource>();
		// The loading screen is handed the object that carries uiController and
		// QuitButtonFunction.
		loading.guicontrollobject = menu;
	}

	static void Ending()
	{
		EndingMovie ending = Make("ending").AddComponent<EndingMovie>();
		ending.startButtonRect = new Rect(412, 600, 200, 80);
		ending.startButtonStyle = "mainmenu";
		ending.followUsRect = new Rect(412, 480, 200, 80);
		ending.followUsStyle = "followus";
	}
}
