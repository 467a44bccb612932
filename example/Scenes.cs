/*
 * The game's scenes, prefabs and data as the Unity editor would hold them, built in code: the
 * splash scene, MainMenuScene and GameScene, each button wired to its script's method. UI objects
 * are laid out in screen pixels, the world in units.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	/// <summary>
	/// Register creates this Bats asset once. The same asset is then handed to DataStorage, to the
	/// store built for each scene and to SwipeGesture and ResultScreen, so Register must run before
	/// any scene is built.
	/// </summary>
	static Bats bats;

	public static void Register()
	{
		bats = ScriptableObject.CreateInstance<Bats>();
		// Each id equals the bat's index in the array.
		bats._BatArray = new[] {
			Bat(0, "Plain Bat", 1f, 1f, 0, false, 1),
			Bat(1, "Strong Bat", 2.5f, 2.5f, 500, true, 1),
			Bat(2, "Video Bat", 1.5f, 1.5f, 2, true, 1),
			Bat(3, "Gold Bat", 2f, 1.8f, 3, true, 1),
			Bat(4, "Star Bat", 2.2f, 2f, 3, true, 1),
			Bat(5, "Master Bat", 3f, 3f, 2000, true, 10),
		};
		// Each scene is a method that builds its objects, stored under the scene name; Program
		// starts by loading "SplashScreen" through this table.
		Engine.Scenes["SplashScreen"] = Splash;
		Engine.Scenes["MainMenuScene"] = Menu;
		Engine.Scenes["GameScene"] = Game;
	}

	static BatData Bat(int id, string name, float power, float strength, int coins, bool locked, int level)
	{
		// Every bat gets a 50×200 picture whose texture carries the bat's name.
		return new BatData { id = id, _BatName = name, _Power = power, _Strength = strength, coins = coins, isLocked = locked, Level = level, _Bat = Pic(name, 50, 200) };
	}

	static Sprite Pic(string name, int width, int height)
	{
		// The sprite covers the whole texture, with its pivot in the centre.
		return Sprite.Create(new Texture2D(width, height) { name = name }, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool ui = false)
	{
		// UI objects get a RectTransform, which Program's ScreenPoint reads directly as screen
		// pixels.
		GameObject g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		if (parent != null)
			g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y);
		return g;
	}

	static GameObject Ui(string name, GameObject parent = null, float x = 0, float y = 0) { return Obj(name, parent, x, y, true); }

	/// <summary>
	/// Off returns the object it hides, so it can wrap a builder call inline.
	/// </summary>
	static GameObject Off(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static Text Label(string name, GameObject parent, string text, float x = 0, float y = 0)
	{
		Text label = Ui(name, parent, x, y).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Clicking calls the named method on the target, passing the argument if one is given. For
	/// example, SoundOn passes false and SoundOff passes true to the same SoundClicked method.
	/// </summary>
	static Button Btn(string name, GameObject parent, Object target, string method, object argument = null, float x = 0, float y = 0)
	{
		Button button = Ui(name, parent, x, y).AddComponent<Button>();
		button.onClick.AddPersistentListener(target, method, argument);
		return button;
	}

	static GameObject Go(Button button) { return button.gameObject; }

	static Image Bar(string name, GameObject parent, float fill = 1f)
	{
		Image bar = Ui(name, parent).AddComponent<Image>();
		bar.type = Image.Type.Filled;
		bar.fillAmount = fill;
		return bar;
	}

	/// <summary>
	/// Tweens are local, so their x and y are in the parent's space. Callers set the destination
	/// fields after this returns.
	/// </summary>
	static T Tween<T>(GameObject g, float delay, float time, iTween.EaseType ease = iTween.EaseType.linear) where T : Tween
	{
		T tween = g.AddComponent<T>();
		tween.delay = delay;
		tween.time = time;
		tween.easeType = ease;
		tween.islocal = true;
		return tween;
	}

	static Camera Cam(string name)
	{
		Camera cam = Obj(name).AddComponent<Camera>();
		// Every camera sits at z −10 with orthographic size 3, so it shows 6 world units from
		// bottom to top.
		cam.transform.position = new Vector3(0, 0, -10);
		cam.orthographicSize = 3;
		return cam;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static void Splash()
	{
		GameObject canvas = Ui("Canvas");
		// The splash progress bar starts empty.
		Obj("SplashScreen").AddComponent<SplashScreen>()._Progress = Bar("Progress", canvas, 0);
		GameObject sound = Obj("SoundHandler");
		sound.AddComponent<AudioSource>();
		SoundHandler handler = sound.AddComponent<SoundHandler>();
		handler._BalloonHit = Clip("balloon");
		handler._WoodHit = Clip("wood");
		handler._MetalHit = Clip("metal");
		handler._swipeSound = Clip("swipe");
		handler._coinSound = Clip("coin");
		handler._TapSound = Clip("tap");
		GameObject external = Obj("ExternalInterfaceHandler");
		external.AddComponent<ExternalInterfaceHandler>();
		// DataStorage shares its object with ExternalInterfaceHandler, whose Awake asks for the
		// object to be kept across scene loads.
		external.AddComponent<DataStorage>()._Bats = bats;
	}

	static void Menu()
	{
		// The MainCamera tag lets Camera.main find it.
		Cam("Main Camera").tag = "MainCamera";
		GameObject canvas = Ui("Canvas");
		MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
		// The title is placed at y 600, and MoveFrom makes it arrive there from y 900 over one
		// second with an elastic ease.
		MoveFrom title = Tween<MoveFrom>(Label("Title", canvas, "Swipe and Hit", 640, 600).gameObject, 0, 1, iTween.EaseType.easeOutElastic);
		title.x = 640;
		title.y = 900;
		// SoundOn and SoundOff sit on the same spot and both pop in by scaling.
		menu._SoundOn = Go(Btn("SoundOn", canvas, menu, "SoundClicked", false, 1200, 650));
		menu._SoundOff = Go(Btn("SoundOff", canvas, menu, "SoundClicked", true, 1200, 650));
		foreach (GameObject sound in new[] { menu._SoundOn, menu._SoundOff })
			Tween<ScaleFrom>(sound, 0, 0.5f, iTween.EaseType.easeOutElastic);
		for (int theme = 1; theme <= 3; theme++)
		{
			// Theme buttons land at x 340, 640 and 940. Each passes its number, 1 to 3, to
			// OnBtnClicked.
			GameObject button = Go(Btn("Theme" + theme, canvas, menu, "OnBtnClicked", theme, 340 + 300 * (theme - 1), 360));
			Off(Label("LockText", button, "").gameObject);
			// Each theme button starts at half size and grows to full size after a delay of 0.2,
			// 0.4 or 0.6 seconds.
			button.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			Tween<ScaleTo>(button, 0.2f * theme, 0.5f).x = 1;
			button.GetComponent<ScaleTo>().y = button.GetComponent<ScaleTo>().z = 1;
		}
		// Find returns the first live object with the name, so these rely on the theme buttons
		// just built being the only ones named Theme2 and Theme3.
		menu._secondThemeButton = GameObject.Find("Theme2");
		menu._thirdThemeButton = GameObject.Find("Theme3");
		menu._EnvironmentUnlockLevel = new[] { 8, 12 };
		// StorePrefab builds a fresh store on each call; the result screen in GameScene gets its
		// own store.
		menu._StoreScreen = StorePrefab();
		Btn("Store", canvas, menu, "OnStoreClicked", null, 100, 100).gameObject.AddComponent<ButtonAnimation>();
		// Find picks up the Store button just built, to set its pulse.
		ButtonAnimation pulse = GameObject.Find("Store").GetComponent<ButtonAnimation>();
		pulse.maxSize = 1.2f;
		pulse.growFactor = 0.5f;
		pulse.waitTime = 0.5f;
		// Leaderboard slides from x 1400 to x 400 at the same height over one second.
		Tween<MoveTo>(Go(Btn("Leaderboard", canvas, menu, "OnLeaderboardClicked", null, 1400, 100)), 0, 1).x = 400;
		GameObject.Find("Leaderboard").GetComponent<MoveTo>().y = 100;
		// MoveBy adds 200 to y, so Rate rises from y −100 to y 100.
		Tween<MoveBy>(Go(Btn("Rate", canvas, menu, "OnRateItClicked", null, 700, -100)), 0, 1).y = 200;
		// ScaleBy multiplies the scale, so x and y grow by 1.2 and z stays as it is.
		ScaleBy grow = Tween<ScaleBy>(Go(Btn("Instructions", canvas, menu, "OnInstructionBtnClicked", null, 1000, 100)), 0, 0.5f);
		grow.x = grow.y = 1.2f;
		grow.z = 1;
		menu._InstructionPanel = Off(Ui("InstructionPanel", canvas, 640, 360));
		Tween<ColorTo>(Label("InstructionText", menu._InstructionPanel, "Tap to toss the ball, then swipe through it to hit it.").gameObject, 0, 1).color = new Color(1, 0.8f, 0);
		Btn("CloseInstructions", menu._InstructionPanel, menu, "OnInstructionCloseBtnClicked");
		menu._pleasewaitText = Off(Label("PleaseWait", canvas, "Please wait...", 640, 200).gameObject);
		// The options panel is built with no parent and handed to Engine.Prefab; MainMenu keeps
		// the returned object.
		GameObject options = Ui("OptionsPanel", null, 640, 360);
		Btn("Options", canvas, menu, "OnOptionClicked", null, 1100, 650);
		Option option = options.AddComponent<Option>();
		option._SoundOn = Go(Btn("OptionSoundOn", options, option, "SoundClicked", false));
		option._SoundOff = Go(Btn("OptionSoundOff", options, option, "SoundClicked", true));
		option._VibrationOn = Go(Btn("VibrationOn", options, option, "VibrationClicked", false));
		option._VibrationOff = Go(Btn("VibrationOff", options, option, "VibrationClicked", true));
		Btn("OptionBack", options, option, "BackClicked");
		menu._OptionScreen = Engine.Prefab(options);
	}

	static GameObject StorePrefab()
	{
		GameObject root = Ui("StoreScreen");
		// The store root carries its own Canvas.
		root.AddComponent<Canvas>();
		Store store = root.AddComponent<Store>();
		store._Bats = bats;
		GameObject panel = Ui("StorePanel", root);
		store._CoinsTxt = Label("StoreCoins", panel, "0", 1100, 650);
		store._notEnoughText = Label("NotEnough", panel, "Not enough coins!");
		store._watchVideoButton = Btn("WatchVideo", panel, store, "OnWatchVideoClicked");
		Btn("StoreBack", panel, store, "BackClicked");
		// Program's drag command moves this list's _ScrollContent sideways, and its release
		// command calls OnMouseUp on it.
		ScrollHandler scroll = Ui("BatList", panel, 640, 360).AddComponent<ScrollHandler>();
		scroll._ScrollContent = Ui("Content", scroll.gameObject);
		HorizontalLayoutGroup layout = scroll._ScrollContent.AddComponent<HorizontalLayoutGroup>();
		layout.padding.left = 20;
		layout.spacing = 10;
		scroll._ScrollContent.AddComponent<ContentSizeFitter>();
		// Only one 400×500 bat tab is built, and the store keeps it in _BatTab.
		GameObject tab = Ui("BatTab", scroll._ScrollContent);
		((RectTransform)tab.transform).sizeDelta = new Vector2(400, 500);
		StoreBatTab batTab = tab.AddComponent<StoreBatTab>();
		batTab._Store = store;
		batTab._Bat = Ui("BatImage", tab).AddComponent<Image>();
		batTab._BatName = Label("BatName", tab, "");
		batTab._PowerProgress = Bar("Power", tab);
		batTab._StrengthProgress = Bar("Strength", tab);
		batTab._Coinstext = Label("Price", tab, "");
		// The buy button starts hidden; the select button and the "Selected" label start visible.
		batTab._BuyBtn = Off(Go(Btn("BuyButton", tab, batTab, "OnBuyClicked")));
		Ui("BuyIcon", batTab._BuyBtn).AddComponent<Image>();
		Label("BuyText", batTab._BuyBtn, "Buy");
		batTab._SelectBtn = Go(Btn("SelectButton", tab, batTab, "OnSelectClicked"));
		batTab._Selected = Label("Selected", tab, "Selected").gameObject;
		batTab._UnlockLevel = Ui("UnlockLevel", tab);
		Label("UnlockText", batTab._UnlockLevel, "");
		batTab.watchVideoImage = Pic("WatchVideo", 64, 64);
		store._BatTab = tab;
		GameObject packs = Ui("InAppScreen", null, 640, 360);
		InAppScreen inApp = packs.AddComponent<InAppScreen>();
		inApp._CoinsTxt = Label("PackCoins", packs, "0");
		// The three pack buttons pass the pack indices 0, 1 and 2 to OnBuyClicked.
		for (int i = 0; i < 3; i++)
			Btn("Pack" + i, packs, inApp, "OnBuyClicked", i);
		Btn("PacksClose", packs, inApp, "OnClose");
		Btn("CoinPacks", panel, store, "OnInAppClicked");
		store._InAppScreen = Engine.Prefab(packs);
		return Engine.Prefab(root);
	}

	/// <summary>
	/// Box sizes and positions are in world units; trigger boxes report overlaps instead of
	/// blocking.
	/// </summary>
	static GameObject Box(string name, float x, float y, float width, float height, bool trigger)
	{
		GameObject g = Obj(name, null, x, y);
		BoxCollider2D box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return g;
	}

	static void Game()
	{
		GameObject background = Ui("Background");
		EnvironmentHandler environment = Obj("EnvironmentHandler").AddComponent<EnvironmentHandler>();
		environment._Layer1 = Ui("Layer1", background).AddComponent<RawImage>();
		environment._Layer2 = Ui("Layer2", background).AddComponent<RawImage>();
		environment._Layer3 = Ui("Layer3", background).AddComponent<RawImage>();
		GameObject property = Obj("Property", null, 30, 0);
		property.tag = "Property";
		property.AddComponent<SpriteRenderer>();
		property.AddComponent<Rigidbody2D>();
		property.AddComponent<PolygonCollider2D>();
		property.AddComponent<Property>();
		environment._Property = Engine.Prefab(property);
		ScreenPatternHandler patterns = Obj("ScreenPatternHandler").AddComponent<ScreenPatternHandler>();
		patterns._Patterns = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			patterns._Patterns[i] = Obj("Pattern");
			patterns._Patterns[i].AddComponent<SpriteRenderer>().sprite = Pic("Pattern", 100, 100);
			Engine.Prefab(patterns._Patterns[i]);
		}
		patterns._PatternPointers = Enumerable.Range(0, 5).Select(i => Obj("PatternPointer", null, -6, -1 + 1.5f * i).transform).ToArray();

		// The ground is 2040 wide and centred at x 1000, so it spans x −20 to 2020, with its top
		// at y −2.5.
		Box("Ground", 1000, -3.5f, 2040, 2, false);
		GameObject shootBG = Box("ShootBG", 4.5f, -2, 2, 1, false);
		// The ball trigger spans x −5.5 to 2.5 and y −2.5 to 4.
		Box("BallTrigger", -1.5f, 0.75f, 8, 6.5f, true);
		Box("BorderLine", 450, 0, 1, 2000, true);
		// MaxDistance at x 400 matches the single value later put in _EnvMaxDistances. BorderLine
		// lies 50 units further out.
		GameObject maxDistance = Box("MaxDistance", 400, 0, 1, 2000, true);
		// Balloons are trigger circles of radius 1.2, three stacked at x 14 and two further on.
		foreach (Vector2 at in new[] { new Vector2(14, 1), new Vector2(14, 5), new Vector2(14, 9), new Vector2(60, 12), new Vector2(120, 8) })
		{
			CircleCollider2D balloon = Obj("Balloon", null, at.x, at.y).AddComponent<CircleCollider2D>();
			balloon.radius = 1.2f;
			balloon.isTrigger = true;
		}

		ScoreHandler score = Obj("ScoreHandler").AddComponent<ScoreHandler>();
		GameplayManager manager = Obj("GameplayManager").AddComponent<GameplayManager>();
		GameObject ball = Obj("BallManager", null, 4.5f, -1);
		ball.AddComponent<SpriteRenderer>();
		Rigidbody2D body = ball.AddComponent<Rigidbody2D>();
		body.gravityScale = 2;
		// BallManager gets this same material as physicsMat, so a change made through it affects
		// the ball's collider.
		var material = new PhysicsMaterial2D { name = "Gilli", bounciness = 0.5f };
		ball.AddComponent<CircleCollider2D>().sharedMaterial = material;
		BallManager balls = ball.AddComponent<BallManager>();
		ball.AddComponent<MoveOnPathScript>().enabled = false;
		foreach (string part in new[] { "BottomCollider", "MiddleCollider" })
		{
			// Both parts are hidden trigger children of the ball. BottomCollider sits at −0.6 and
			// is 2.5×0.8; MiddleCollider sits at 0.3 and is 2.5×1.
			BoxCollider2D box = Off(Obj(part, ball, 0, part == "BottomCollider" ? -0.6f : 0.3f)).AddComponent<BoxCollider2D>();
			box.size = new Vector2(2.5f, part == "BottomCollider" ? 0.8f : 1f);
			box.isTrigger = true;
		}
		balls._rigidBody = body;
		balls.physicsMat = material;
		balls._ShootBG = shootBG;
		balls._MaxDistanceObj = maxDistance;
		balls._EnvMaxDistances = new[] { 400 };
		balls._Shadow = Obj("Shadow").transform;
		balls._Shadow.gameObject.AddComponent<SpriteRenderer>().sprite = Pic("Shadow", 100, 20);
		balls._Flag = Obj("Flag", null, 0, -2);
		balls._Flag.AddComponent<SpriteRenderer>().sprite = Pic("Flag", 50, 100);
		balls._BalloonBlast = Engine.Prefab(Obj("BalloonBlast"));
		balls._GroundHitParticle = Engine.Prefab(Obj("GroundHit"));
		GameObject effect = Obj("ScoreEffect");
		effect.AddComponent<TextMesh>();
		effect.AddComponent<ScoreEffect>();
		balls._ScoreEffect = Engine.Prefab(effect);
		balls._balls = ScriptableObject.CreateInstance<Balls>();
		GameObject trail = Engine.Prefab(Obj("Trail"));
		// There are thirteen balls. Mass cycles every 6 and progress every 4; for example, ball 7
		// gets mass 0.6 and progress 0.55. All balls share one trail prefab.
		balls._balls._ballsArray = Enumerable.Range(0, 13).Select(i => new BallData {
			_massValue = 0.5f + i % 6 * 0.1f, _progressValue = 0.25f + i % 4 * 0.1f, _Ball = Pic("Ball" + i, 60, 20), _Trail = trail }).ToArray();
		// There are seven paths, with speeds 8 to 14, each built by Path.
		balls._balls._pathsArray = Enumerable.Range(0, 7).Select(i => new PathData { _Speed = 8 + i, _path = Path(i) }).ToArray();

		SwipeGesture swipe = Obj("SwipeGesture").AddComponent<SwipeGesture>();
		swipe._BallManager = balls;
		swipe._Bats = bats;
		swipe._touchObj = Obj("Touch");
		balls._SwipeGesture = swipe;

		Camera main = Cam("Main Camera");
		main.tag = "MainCamera";
		main.gameObject.AddComponent<ViewportHandler>();
		// Both follow cameras track the ball at speed 5.
		foreach (Camera cam in new[] { main, Cam("BridgeCam") })
		{
			CameraHandler follow = cam.gameObject.AddComponent<CameraHandler>();
			follow._Speed = 5;
			follow._BallManagerTransform = ball.transform;
		}
		foreach (Camera cam in new[] { Cam("BgCam"), Cam("BuildingCam") })
		{
			CamPerspectiveMovement follow = cam.gameObject.AddComponent<CamPerspectiveMovement>();
			follow.obj = ball.transform;
			follow.cam = cam.transform;
			// The background camera moves 0.05 of the ball's motion and the building camera 0.2,
			// giving two parallax depths.
			follow.multiplierValX = cam.name == "BgCam" ? 0.05f : 0.2f;
			follow.multiplierValY = follow.multiplierValX;
			follow.multiplierValZ = 0.01f;
		}

		GameObject hud = Ui("HUD");
		GameplayHUD gameplay = hud.AddComponent<GameplayHUD>();
		manager._ballManager = balls;
		manager._SwipeGesture = swipe;
		manager._GameplayHUD = gameplay;
		gameplay._ProgressBar = Bar("TurnBar", hud);
		gameplay._TapObj = Go(Btn("TapButton", hud, gameplay, "OnTapClicked", null, 640, 100));
		gameplay._PauseObj = Go(Btn("PauseButton", hud, gameplay, "OnPauseClicked", null, 1220, 660));
		gameplay._InscreaseSpeedObj = Go(Btn("SpeedUpButton", hud, gameplay, "OnInscreaseSpeed", null, 1150, 100));
		gameplay._ScoreText = Label("ScoreText", hud, "0", 640, 680);
		gameplay._LevelText = Label("LevelText", hud, "", 150, 680);
		LevelText level = gameplay._LevelText.gameObject.AddComponent<LevelText>();
		level._LevelText = gameplay._LevelText;
		level.transform.localScale = new Vector3(0.6f, 0.6f, 1);
		// Eleven values, rising from 2 to 12.
		gameplay._LevelHitCount = new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
		gameplay._bestDistText = Label("BestDist", hud, "", 150, 640);
		Text comment = Label("Comment", hud, "", 640, 500);
		comment.gameObject.AddComponent<CommentText>();
		// The comment text starts at zero scale, so it is invisible until something scales it up.
		comment.transform.localScale = Vector3.zero;
		balls._CommentText = comment.gameObject;
		// The FPS script is given the Text found by name, which is the label just built.
		Label("FPS", hud, "", 60, 20).gameObject.AddComponent<HUDFPS>().fpsText = GameObject.Find("FPS").GetComponent<Text>();
		gameplay._InstructionPanel = Off(Ui("InstructionPanel", hud, 640, 360));
		Label("InstructionText", gameplay._InstructionPanel, "Swipe through the ball to hit it!");
		Image handImage = Ui("Hand", gameplay._InstructionPanel).AddComponent<Image>();
		handImage.sprite = Pic("Hand", 80, 80);
		HandMoveScript hand = handImage.gameObject.AddComponent<HandMoveScript>();
		hand.pointA = Ui("HandFrom", gameplay._InstructionPanel, -200, -100);
		hand.pointB = Ui("HandTo", gameplay._InstructionPanel, 200, 100);
		hand.speed = 1.5f;
		Btn("CloseInstructions", gameplay._InstructionPanel, gameplay, "CloseInstructionPage");
		// The unlock panel starts with the Theme2 picture; the Theme3 picture is kept separately
		// in _theme3Sprite.
		gameplay.themeUnlockedPanel = Off(Ui("ThemeUnlocked", hud, 640, 360));
		gameplay.themeUnlockedPanel.AddComponent<CloseThemeScript>();
		Ui("ThemeImage", gameplay.themeUnlockedPanel).AddComponent<Image>().sprite = Pic("Theme2", 300, 200);
		Label("ThemeText", gameplay.themeUnlockedPanel, "New theme unlocked!");
		gameplay._theme3Sprite = Pic("Theme3", 300, 200);

		// The pause screen is built with no parent and starts hidden.
		GameObject pause = Off(Ui("PauseScreen", null, 640, 360));
		PauseScreen pauseScreen = pause.AddComponent<PauseScreen>();
		gameplay._PauseScreen = pause;
		pauseScreen._SoundOn = Go(Btn("PauseSoundOn", pause, pauseScreen, "SoundClicked", false));
		pauseScreen._SoundOff = Go(Btn("PauseSoundOff", pause, pauseScreen, "SoundClicked", true));
		Btn("Resume", pause, pauseScreen, "ResumeClicked");
		Btn("PauseHome", pause, pauseScreen, "OnHomeClicked");
		pauseScreen._QuitPanel = Off(Ui("QuitPanel", pause));
		Label("QuitText", pauseScreen._QuitPanel, "Quit to the menu?");
		Btn("Yes", pauseScreen._QuitPanel, pauseScreen, "OnYesButtonClicked");
		Btn("No", pauseScreen._QuitPanel, pauseScreen, "OnNoButtonClicked");

		GameObject result = Off(Ui("ResultScreen", null, 640, 360));
		gameplay._ResultScreen = result;
		ResultScreen results = result.AddComponent<ResultScreen>();
		results._Bats = bats;
		results._StoreScreen = StorePrefab();
		results._ScoreTxt = Label("ResultScore", result, "", 0, 200);
		results._BestScoreTxt = Label("BestScore", result, "", 0, 150);
		results._highScoreObject = Label("NewBestScore", result, "New Best!", 150, 150);
		results._DistanceTxt = Label("Distance", result, "", 0, 100);
		results._MaxDistTxt = Label("MaxDist", result, "", 0, 50);
		results._maxDistObject = Label("NewMaxDist", result, "New Best!", 150, 50);
		// The "New Best!" labels start hidden.
		Off(results._highScoreObject.gameObject);
		Off(results._maxDistObject.gameObject);
		results._EarnedCoinTxt = Label("EarnedCoins", result, "", 0, 0);
		results._CoinsTxt = Label("TotalCoins", result, "0", 500, 300);
		GameObject bat = Ui("ResultBat", result, -300, 0);
		results._BatTabUpdate = bat.AddComponent<BatDataUpdate>();
		results._BatTabUpdate._Bat = Ui("BatImage", bat).AddComponent<Image>();
		results._BatTabUpdate._BatName = Label("BatName", bat, "");
		results._BatTabUpdate._PowerProgress = Bar("Power", bat);
		results._BatTabUpdate._StrengthProgress = Bar("Strength", bat);
		results._doubleCoinBtn = Btn("DoubleCoins", result, results, "DoubleCoinsBtnClicked", null, 0, -100);
		Btn("ResultStore", result, results, "OnStoreBtnClicked", null, -200, -250);
		Btn("ResultHome", result, results, "OnHomeBtnClicked", null, 0, -250);
		Btn("Retry", result, results, "OnRetryBtnClicked", null, 200, -250);
		Btn("Share", result, results, "OnShareBtnClicked", null, 400, -250);
		results._empatyObject = Ui("CoinStart", result);
		// Coin is handed to Engine.Prefab first; the Image is then added to the object it returns.
		results._coinImage = Engine.Prefab(Ui("Coin"));
		results._coinImage.AddComponent<Image>();
	}

	/// <summary>A throw's path: its children are the points, from the ball's place.</summary>
	static EditorPathScript Path(int i)
	{
		GameObject path = Obj("Path" + i);
		EditorPathScript script = path.AddComponent<EditorPathScript>();
		// The points sit relative to the path object. For example, path 2 gets (−2, 1.9), (−4.5,
		// 2.2) and (−7, 0.5).
		Obj("Point", path, -2, 1.5f + 0.2f * i);
		Obj("Point", path, -4.5f, 2 + 0.1f * i);
		Obj("Point", path, -7, 0.5f);
		Engine.Prefab(path);
		return script;
	}
}
