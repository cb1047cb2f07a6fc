// The start of Bowling Game 3D. It does Unity's part: it builds the scene that the scripts look
// up, runs frames of 0.02 s, feeds them the touches and button presses that it reads from
// standard input, one command a line, and prints what the screen shows. Its first argument, if
// given, is the file that keeps the saved preferences between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	const float frameStep = 0.02f;
	/// <summary>
	/// Objects built so far, keyed by the full path they were made with, so that a path named again
	/// reaches the same object, even after the object is renamed.
	/// </summary>
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	public static void Main(string[] args) {
		// Loaded before the scene is built, since each script wakes as it is added there; saved
		// only once Run has returned.
		if (args.Length > 0) PlayerPrefs.Load(args[0]);
		BuildScene();
		Run(Console.In, Console.Out);
		if (args.Length > 0) PlayerPrefs.Save(args[0]);
	}

	// makes the object at the path, and its parents where missing; what lies under Canvas has a RectTransform
	static GameObject Make(string path, params Type[] components) {
		// The object is registered before its parents exist, then Make recurses on the path minus
		// its last part: Canvas/BallSelect/OkBtn/Text makes, where missing,
		// Canvas/BallSelect/OkBtn, Canvas/BallSelect and the root Canvas; a path with no slash
		// gives cut -1 and stays a root.
		if (!made.TryGetValue(path, out var obj)) {
			int cut = path.LastIndexOf('/');
			obj = made[path] = new GameObject(path.Substring(cut + 1));
			if (cut > 0) obj.transform.parent = Make(path.Substring(0, cut)).transform;
			// The RectTransform replaces the Transform and keeps the parent set just above; a new
			// object has no children to move yet.
			if (path.StartsWith("Canvas")) obj.AddComponent<RectTransform>();
		}
		// Components are added on every call, so naming a type again for an existing path gives
		// the object a second one.
		foreach (var type in components) obj.AddComponent(type);
		return obj;
	}

	static T Add<T>(string path) where T : Component => Make(path).AddComponent<T>();

	static GameObject Place(string path, float x, float y, float z) {
		var obj = Make(path);
		obj.transform.position = new Vector3(x, y, z);
		return obj;
	}

	static T Box<T>(string path, float x, float y, float z) where T : Collider => Place(path, x, y, z).AddComponent<T>();

	static Texture Texture(string name) => new Texture { name = name };

	static void BuildScene() {
		Screen.width = 640;
		Screen.height = 960;

		// the lane: its ground in layer 8, the gutters, the end, the pins and their fall triggers
		Place("camera", 0, 4, 45).AddComponent<Camera>();
		var ball = Place("ball", 0, 1, 55);
		ball.AddComponent<SphereCollider>().radius = 0.9f;
		ball.AddComponent<Rigidbody>().mass = 7;
		ball.AddComponent<AudioSource>();
		Add<Renderer>("ball/ballMesh");
		Make("ballShadow/ballShadowGutter");
		Make("touchTrail");
		// The ground spans z 35 to 115 and its top lies at y 0, just under the ball's lowest point
		// at y 0.1 (centre 1, radius 0.9).
		var ground = Box<BoxCollider>("levelParent/ground", 0, -0.5f, 75);
		ground.size = new Vector3(9, 1, 80);
		ground.gameObject.layer = 8;
		foreach (int side in new[] { -1, 1 }) {	// from behind the ball's start to just before the first pin
			var gutter = Box<BoxCollider>("levelParent/gutterballTrigger" + side, side * 6.75f, 1, 62);
			gutter.name = "gutterballTrigger";
			gutter.size = new Vector3(2.5f, 4, 54);
			gutter.isTrigger = true;
		}
		var end = Box<BoxCollider>("levelParent/endTrigger", 0, 1, 104);
		// It covers z 102 to 106, beyond the last pin row at z 96.75, and is 200 wide.
		end.size = new Vector3(200, 20, 4);
		end.isTrigger = true;
		var pins = new List<GameObject>();
		// Rows of 1 to 4 pins give pins 0 to 9, front pin first, at z 90, 92.25, 94.5 and 96.75;
		// the back row's x values are -3.9, -1.3, 1.3 and 3.9.
		for (int row = 0; row < 4; row++) {
			for (int k = 0; k <= row; k++) {
				float x = (k - row / 2f) * 2.6f, z = 90 + row * 2.25f;
				var pin = Place("pin" + pins.Count, x, 1, z);
				pin.tag = "pinTag";
				pin.AddComponent<SphereCollider>().radius = 0.5f;
				pin.AddComponent<Rigidbody>().mass = 1.5f;
				// Each fall trigger sits where its pin starts and is 1.4 wide; with radius 0.5 the
				// pin stops touching it once its centre is 1.2 or more from the trigger's centre
				// along x or z.
				var trigger = Box<BoxCollider>("levelParent/fallTrigger" + pins.Count, x, 1, z);
				trigger.size = new Vector3(1.4f, 4, 1.4f);
				trigger.isTrigger = true;
				Add<Renderer>("PinsDisplay/Front" + pins.Count).material.mainTexture = Texture("pin");
				pins.Add(pin);
			}
		}
		Make("cameraUI/menuParticle");
		Make("ballRollingSoundObj", typeof(AudioSource));
		for (int j = 0; j < 8; j++) {
			for (int i = 0; i < 2; i++) Add<Renderer>("ballSelectionParent/ballSelection/ball" + j + "/group" + i);
		}
		Make("ballSelectionParent/ballSelected");
		Make("ballSelectionParent/ballsLocked");

		// the screens and what the scripts find on them
		Make("Canvas/BG");
		Make("Canvas/BannerAdPlace");
		Make("Canvas/MainMenu/CloseGameBtn");
		Make("Canvas/ModeSelect");
		for (int i = 1; i <= 4; i++) Add<InputField>("Canvas/EnterName/NamePlayer" + i);
		Make("Canvas/About/BuyAdFreeGame");
		Make("Canvas/BallSelect/ArrowsParent/LeftArrow");
		Make("Canvas/BallSelect/ArrowsParent/RightArrow");
		Add<Text>("Canvas/BallSelect/OkBtn/Text");
		Add<Text>("Canvas/BallSelect/SetTitle");
		Add<Toggle>("Canvas/BallSelect/RandomToggle");
		Make("Canvas/BallSelect/HelpHand");
		Add<Text>("Canvas/Stats/Texts");
		Add<Text>("Canvas/InGame/CurTurnDisplay/Name");
		for (int i = 0; i < 21; i++) Add<Text>("Canvas/InGame/ScorecardParent/Scorecard/Score" + i);
		for (int i = 0; i < 10; i++) Add<Text>("Canvas/InGame/ScorecardParent/Scorecard/Total" + i);
		Make("Canvas/InGame/ScorecardParent/Arrow");
		for (int i = 0; i < 4; i++) {
			Add<Button>("Canvas/InGame/ScorecardParent/NamesGroup/NameBtn" + i);
			Add<Text>("Canvas/InGame/ScorecardParent/NamesGroup/NameBtn" + i + "/Text");
		}
		Add<Text>("Canvas/InGame/BottomBlinkingText");
		Add<Text>("Canvas/InGame/TermDisplay");
		Make("Canvas/Pause");
		Add<Text>("Canvas/GameOver/Panels/Draw").text = "DRAW!";
		foreach (var name in new[] { "SinglePlayer/ScoreText", "VsCPU/NamePlayer1Text", "VsCPU/ScorePlayer1Text", "VsCPU/ScorePlayer2Text",
				"VsCPU/WinnerNameText", "PassNPlay/AllScoresText", "PassNPlay/NameText" }) {
			Add<Text>("Canvas/GameOver/Panels/" + name);
		}
		Add<Text>("Canvas/GameOver/Panels/SinglePlayer/NewBestScore").text = "NEW BEST SCORE!";
		Add<Text>("Canvas/GameOver/Panels/SinglePlayer/PerfectScore").text = "PERFECT SCORE!";
		Make("Canvas/GameOver/ButtonsPlace/Buttons");
		Make("Canvas/GameOver/ButtonsPlace/LoadingRound");
		Make("Canvas/GameOver/ParticlesParent");
		Add<Text>("Canvas/MessageBox/Text");
		Add<Text>("Canvas/MessageBox/OkBtn/Text").text = "OK";
		Add<Text>("Canvas/MessageBox/CancelBtn/Text");
		Add<Text>("Canvas/MessageBox/YesBtn/Text");
		Make("Canvas/Help");
		Add<Toggle>("Canvas/Settings/SpinToggle1");
		Add<Toggle>("Canvas/Settings/SpinToggle2");
		Add<Slider>("Canvas/Settings/MusicSlider");
		Add<Text>("Canvas/Settings/SpinTooltip1/Bubble").text = "SWIPE UP TO THROW, THEN DRAG TO SPIN THE BALL.";
		Add<Text>("Canvas/Settings/SpinTooltip2/Bubble").text = "DRAW A HOOK IN THE SWIPE TO SPIN THE BALL.";
		Make("Canvas/HighScores/GameCenterBtn");
		Add<Text>("Canvas/HighScores/Texts");
		Add<Text>("Canvas/RateGameMsg/Text").text = "ENJOYING THE GAME? PLEASE RATE IT!";

		// the scripts, once all that they find is there
		Add<tooltipScript>("Canvas/Settings/SpinTooltip1");
		Add<tooltipScript>("Canvas/Settings/SpinTooltip2");
		Add<messageBoxScript>("Canvas/MessageBox");
		Add<termScript>("Canvas/InGame/TermDisplay");
		Add<statsScript>("Canvas/Stats");
		Add<rateGameMsgScript>("Canvas/RateGameMsg");
		Add<newGamePromo>("Canvas/MoreGames").gameObject.SetActive(false);
		Make("music", typeof(AudioSource));
		Add<musicPlayer>("music").tracksArray = new[] { new AudioClip("track1"), new AudioClip("track2"), new AudioClip("track3") };
		// pinNumber is set after the script has woken, which is in time for Start in the first
		// frame but not for Awake or OnEnable.
		for (int i = 0; i < 10; i++) Add<fallTriggerScript>("levelParent/fallTrigger" + i).pinNumber = i;
		// Added after every object and script above exists; the fields set below come after its
		// Awake and OnEnable, so only Start and later calls see them.
		var game = ball.AddComponent<mainScript>();
		game.layerMaskGround = new LayerMask { value = 1 << 8 };
		game.buttonClickSound = new AudioClip("buttonClick");
		game.onePinFallSound = new AudioClip("onePinFall");
		game.strikeSounds = new[] { new AudioClip("strike1"), new AudioClip("strike2") };
		game.strikeCheersSounds = new[] { new AudioClip("strikeCheers") };
		game.spareCheersSounds = new[] { new AudioClip("spareCheers") };
		game.gutterballSounds = new[] { new AudioClip("gutterball") };
		game.gameCompleteSound = new AudioClip("gameComplete");
		game.gameCompleteMusic = new AudioClip("gameCompleteMusic");
	}

	static void Frame() => Engine.RunFrame(frameStep);

	// runs the commands, a frame first so that the scripts start; it ends with the input, or when the game quits
	static void Run(TextReader input, TextWriter output) {
		// This first frame runs Start on every active script before any command is read.
		Frame();
		string line;
		while (!Application.quitRequested && (line = input.ReadLine()) != null) {
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			// At most four words: the last holds the rest of the line, so a call's argument may
			// contain spaces but an object path may not.
			var words = line.Split(' ', 4);
			switch (words[0]) {
			case "wait":
				// Seconds are rounded to whole frames: wait 1.5 runs 75 frames and a wait under
				// half a frame runs none; the loop ends early if the game quits.
				for (int n = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / frameStep); n > 0 && !Application.quitRequested; n--) Frame();
				break;
			case "call":
				// Find returns only active objects, so a button on a hidden screen prints nothing
				// to press on no object.
				Call(GameObject.Find(words[1]), words[2], words.Length > 3 ? words[3] : null, output);
				break;
			case "type":
				var field = GameObject.Find(words[1])?.GetComponent<InputField>();
				// Split again into three so that the typed text keeps all its spaces; with nothing
				// after the path the field is emptied.
				var typed = line.Split(' ', 3);
				if (field == null) output.WriteLine("no input field " + words[1]);
				else field.text = typed.Length > 2 ? typed[2] : "";
				break;
			case "down":
			case "move":
			case "up":
				Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
				// down raises touchPressed and up touchReleased for one frame each; touchHeld is
				// set by down and move, cleared by up, and kept between commands, as is the
				// position.
				Input.touchPressed = words[0] == "down";
				Input.touchReleased = words[0] == "up";
				Input.touchHeld = !Input.touchReleased;
				Frame();
				Input.touchPressed = Input.touchReleased = false;
				break;
			case "key":
				Input.escapeReleased = true;
				Frame();
				Input.escapeReleased = false;
				break;
			case "promo":	// stands in for the ad service, which shows the More Games promo
				Make("Canvas/MoreGames").SetActive(true);
				newGamePromo.promoActive = true;
				break;
			case "show":
				output.WriteLine("screen: " + mainScript.curScreen);
				bool worldSeen = GameObject.Find("Canvas/BG") == null;	// the menus' background covers the lane
				foreach (var root in Engine.roots) Show(root.transform, root.name, worldSeen, output);
				var music = GameObject.Find("music").GetComponent<AudioSource>();
				// For example music: track1, buttonClick, volume 0.5; a one-shot clip stays listed
				// until the source is stopped.
				output.WriteLine("music: " + (music.isPlaying ? music.clip.name : "stopped") + (music.lastOneShot != null ? ", " + music.lastOneShot.name : "")
					+ ", volume " + music.volume.ToString("0.###", CultureInfo.InvariantCulture));
				break;
			default:
				output.WriteLine("unknown command: " + line);
				break;
			}
		}
	}

	// a button press: the public method of that name on a script of the object
	static void Call(GameObject obj, string methodName, string argument, TextWriter output) {
		foreach (var script in obj?.GetComponents<MonoBehaviour>() ?? new MonoBehaviour[0]) {
			var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public);
			if (method == null) continue;
			var parameters = method.GetParameters();
			script.Send(methodName, parameters.Length == 0 ? new object[0]
				: new[] { Convert.ChangeType(argument ?? "", parameters[0].ParameterType, CultureInfo.InvariantCulture) });
			return;
		}
		output.WriteLine("nothing to press: " + methodName + " on " + (obj == null ? "no object" : obj.name));
	}

	static void Show(Transform transform, string path, bool worldSeen, TextWriter output) {
		var obj = transform.gameObject;
		// An inactive object is skipped with all that lies under it, even children that are active
		// themselves.
		if (!obj.activeSelf) return;
		var text = obj.GetComponent<Text>();
		if (text != null && !string.IsNullOrEmpty(text.text)) output.WriteLine(path + ": " + text.text.Replace("\n", " | "));
		var field = obj.GetComponent<InputField>();
		if (field != null) output.WriteLine(path + ": " + field.text);
		var toggle = obj.GetComponent<Toggle>();
		if (toggle != null) output.WriteLine(path + ": " + (toggle.isOn ? "on" : "off"));
		var texture = obj.GetComponent<Renderer>()?.material?.mainTexture;
		if (texture != null && worldSeen) output.WriteLine(path + ": texture " + texture.name);
		foreach (Transform child in transform) Show(child, path + "/" + child.name, worldSeen, output);
	}
}
