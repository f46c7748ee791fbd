// The host's scenes, built in code from the game's scripts when each loads. Every reference field that
// the scene would fill gets a blank placeholder object named after the field, inactive unless the scene
// needs it active, with the parts that the scripts look up on it.
using System;
using System.Linq;
using System.Reflection;
using AirpushSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The order sets each scene's build index, and Host.Start loads index 0, so "splash" has to
	/// stay first. Build receives a loaded scene's name, so each entry needs a matching case there.
	/// </summary>
	public static readonly string[] BuildList =
	{
		"splash", "GamePlay", "mainMenu", "Beach", "Shop", "AdScene", "Standard_sample", "GVR Ad Scene",
		"RewardDemoScene", "CubeDemoScene", "InterstitialScene", "Demo", "Immersv"
	};

	public static void Build(string scene)
	{
		// A name with no case falls through, and its scene loads with no objects at all.
		switch (scene)
		{
			case "splash":
				// No names are passed, so every placeholder the splash script gets starts
				// inactive.
				Fill(Script<splash>("splash"));
				AdSetUp();
				break;
			case "GamePlay": GamePlay(); break;
			case "mainMenu": MainMenu(); break;
			case "Beach": Beach(); break;
			case "Shop": Shop(); break;
			case "AdScene": AdScene(); break;
			case "Standard_sample": StandardSample(); break;
			case "RewardDemoScene": RewardDemo(); break;
			case "Demo": Demo(); break;
			case "Immersv": Script<showImmersvAD>("showImmersvAD"); break;
			// The component is added only after CubeAd has built the Cube child.
			// InterstitialCubeAd's Awake looks up CubeManager and AdvrEventSystem among its
			// children.
			case "InterstitialScene": CubeAd(false).AddComponent<InterstitialCubeAd>(); break;
			case "GVR Ad Scene":
			case "CubeDemoScene":
				Script<clickManagr>("clickManagr");
				break;
		}
	}

	/// <summary>
	/// Each call makes a new, active object, even if an object with the same name already exists.
	/// Host.Find looks scripts up by type, not by this name.
	/// </summary>
	static T Script<T>(string objectName) where T : Component => new GameObject(objectName).AddComponent<T>();

	/// <summary>Gives each reference field of the script that the scene fills, and that is still empty, a
	/// placeholder named after the field; those named in active are active.</summary>
	static void Fill(Component script, params string[] active)
	{
		// The walk climbs from the script's own type up to, but not including, MonoBehaviour, so
		// fields declared on intermediate base classes are filled too. DeclaredOnly makes each
		// level list only its own fields, so no field is visited twice.
		for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && f.GetValue(script) == null)
					f.SetValue(script, Placeholder(f.Name, f.FieldType, active.Contains(f.Name)));
	}

	static UnityEngine.Object Placeholder(string name, Type type, bool active)
	{
		// Asset types such as sprites or clips are built with their parameterless constructor and
		// attached to no object; the active flag does not apply to them.
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
		{
			var asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		// A RectTransform is passed to the constructor so the object is made with one. Every other
		// type gets the object's default parts first.
		var o = new GameObject(name, type == typeof(RectTransform) ? new[] { type } : null);
		o.SetActive(active);
		if (type == typeof(GameObject)) return o;
		// A Transform-typed field gets the new object's own transform rather than a second
		// transform component. For example, a Transform field named gameParent gets the transform
		// of an object named "gameParent".
		return typeof(Transform).IsAssignableFrom(type) ? o.transform : o.AddComponent(type);
	}

	static void AdSetUp()
	{
		var ads = Script<adInitialize>("adInitialize");
		// Three native ad sizes: 320x80 and 320x150 at the bottom, 320x250 in the center.
		ads.smallwidth = 320; ads.smallheight = 80; ads.smallNativePosition = AdPosition.Bottom;
		ads.mediumwidth = 320; ads.mediumheight = 150; ads.mediumNativePosition = AdPosition.Bottom;
		ads.largewidth = 320; ads.largeheight = 250; ads.largeNativePosition = AdPosition.Center;
	}

	static void MainMenu()
	{
		var menu = Script<MainMenuScript>("MainMenu");
		menu.gameObject.AddComponent<AudioSource>();
		Fill(menu, "backBtn");
		// game_audio and loading_Panel are non-null only because Fill ran on the line above.
		// Moving these two lines before it would dereference null fields.
		menu.game_audio.AddComponent<AudioSource>();
		menu.loading_Panel.AddComponent<Animation>();
		AdSetUp();
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		var o = new GameObject(name);
		// The parent is set before localPosition, so the offset is measured from the parent.
		o.transform.parent = parent.transform;
		o.transform.localPosition = localPosition;
		return o;
	}

	/// <summary>A level scene: SimpleGUI with its music, and the rider rig: the path that carries the rider,
	/// the rider and his models, the cameras, a coin, the revive panel and the rewarded cube ad. SimpleGUI
	/// is wired to the rider's models and effects.</summary>
	static (SimpleGUI gui, playerControl control) Level(float speed, float pathLength)
	{
		var gui = Script<SimpleGUI>("SimpleGUI");
		gui.gameObject.AddComponent<AudioSource>();
		gui.game_music = new GameObject("game_music");
		AudioSource music = gui.game_music.AddComponent<AudioSource>();

		var path = new GameObject("Path");
		var mover = path.AddComponent<hoMove>();
		mover.speed = speed;
		mover.pathLength = pathLength;
		mover.endMessage = "throwPlayer";
		// Both path scripts start disabled, so the rider stays at the path's origin until
		// something enables them.
		mover.enabled = false;
		var thrower = path.AddComponent<ThrowSimulation>();
		thrower.enabled = false;
		path.AddComponent<AudioSource>();

		// The "Player" tag is what Host.Touch uses to find the rider for hit and enter.
		GameObject rider = Child(path, "Player", Vector3.zero);
		rider.tag = "Player";
		rider.AddComponent<AudioSource>();
		rider.AddComponent<Collider>();
		var tilt = rider.AddComponent<TiltControl>();
		var control = rider.AddComponent<playerControl>();
		// Each model gets an Animator. Only "defaultPlayer" starts active, so one of the four
		// models shows at first.
		Transform Model(string name)
		{
			GameObject model = Child(rider, name, Vector3.zero);
			model.AddComponent<Animator>();
			model.SetActive(name == "defaultPlayer");
			return model.transform;
		}
		// The chained assignment gives TiltControl and playerControl the same model transform.
		tilt.boy = control.boy = Model("boy");
		tilt.male = control.male = Model("male");
		tilt.female = control.female = Model("female");
		tilt.defaultPlayer = control.defaultPlayer = Model("defaultPlayer");
		// The two targets mirror each other at x = ±6, 8 ahead of and 2 below the path.
		// levelClearTarget sits centered, 12 ahead.
		tilt.targetRight = Child(path, "targetRight", new Vector3(6, -2, 8)).transform;
		tilt.targetLeft = Child(path, "targetLeft", new Vector3(-6, -2, 8)).transform;
		thrower.levelClearTarget = Child(path, "levelClearTarget", new Vector3(0, -2, 12)).transform;
		thrower.Projectile = control.player = rider.transform;
		tilt.Parent = path.transform;
		tilt.playerScript = control;
		control.tiltScript = tilt;
		Transform FollowCamera(string name)
		{
			var follow = Script<SmoothFollowWithCameraBumper>(name);
			follow.enabled = false;
			return follow.transform;
		}
		tilt.cam1 = FollowCamera("cam1");
		tilt.cam2 = FollowCamera("cam2");
		new GameObject("duck").tag = "duck";
		var camera = Script<Camera>("Main Camera");
		camera.tag = "MainCamera";
		// The camera starts 3 above and 6 behind the rider's starting point.
		camera.transform.position = new Vector3(0, 3, -6);
		control.mainCam = camera.transform;
		// The fields set above are already non-null, so Fill leaves them alone. The listed names
		// start active; every other placeholder starts inactive.
		Fill(tilt, "gameParent", "mainCamera", "camSplash", "itselfListener");
		Fill(control, "startPanel", "left", "center", "right", "left2", "center2", "right2", "coinText1", "coinText2");
		Fill(thrower);

		var coin = Script<moveForward>("coin");
		coin.tag = "coin";
		coin.transform.position = new Vector3(0, 0, 20);
		coin.player = rider.transform;
		coin.speed = 20;
		coin.gameObject.AddComponent<rotateItself>();

		Script<revivePanelScript>("revivePanel");
		var reward = Script<RewardScript>("RewardScript");
		reward.tiltScript = tilt;
		// This reads the gameParent placeholder that Fill(tilt) created, so it has to come after
		// that call or it copies null.
		reward.gameParent = tilt.gameParent;
		reward.rewardAd = CubeAd(true);
		reward.wait = Spinner();
		reward.bgMusic = music;
		Fill(reward, "menu", "rewardedAd");

		// These read models set by Model above. snowEffect and rainEffect come from Fill(control),
		// so gui and control end up sharing the same objects.
		gui.player_1 = control.boy.gameObject;
		gui.player_2 = control.male.gameObject;
		gui.player_3 = control.female.gameObject;
		gui.D_player = control.defaultPlayer.gameObject;
		gui.snowEffect = control.snowEffect;
		gui.rainEffect = control.rainEffect;
		Fill(gui, "IdleStatePanel");
		return (gui, control);
	}

	/// <summary>A cube ad: CubeSettings on it, the ad's player and events on its child. The rewarded one is a
	/// prefab; the interstitial one is in its scene.</summary>
	static GameObject CubeAd(bool rewarded)
	{
		var ad = new GameObject(rewarded ? "RewardedCubeAd" : "InterstitialAd");
		ad.AddComponent<CubeSettings>();
		GameObject cube = Child(ad, "Cube", Vector3.zero);
		cube.AddComponent<CubeManager>();
		cube.AddComponent<AdvrEventSystem>();
		// Only the rewarded ad becomes a prefab; the interstitial one stays a live object in its
		// scene.
		if (rewarded) Engine.MakePrefab(ad);
		return ad;
	}

	static GameObject Spinner()
	{
		var spinner = Script<spinAnimation>("wait");
		// The spinner gets an Image and three named sprites. It stays hidden until something
		// activates the "wait" object.
		spinner.spin = spinner.gameObject.AddComponent<Image>();
		spinner.sprites = new[] { new Sprite { name = "spin0" }, new Sprite { name = "spin1" }, new Sprite { name = "spin2" } };
		spinner.gameObject.SetActive(false);
		return spinner.gameObject;
	}

	static void GamePlay()
	{
		// GamePlay uses speed 30 on a path of length 900; Beach uses 10 and 300.
		playerControl control = Level(30, 900).control;
		control.mainCam.gameObject.AddComponent<lookAt>().player = control.transform;
		Script<rotateItself>("MagnetBlueRed").transform.position = new Vector3(0, 1, 25);
		var ball = Script<applyForce>("Ball");
		ball.transform.position = new Vector3(0, 0, 40);
		ball.thrust = 20;
		ball.gameObject.AddComponent<Rigidbody>();
		var pushed = Script<addconstForce>("pushedObject");
		pushed.transform.position = new Vector3(0, 5, 50);
		pushed.thrust = 2;
		pushed.gameObject.AddComponent<Rigidbody>();
	}

	static void Beach()
	{
		var (gui, control) = Level(10, 300);
		var beach = Script<GUIBeach>("GUIBeach");
		// GUIBeach shows the same two panels that Fill(gui) created inside Level.
		beach.gmOvrpanel = gui.gmOvrpanel;
		beach.LvlClearPanel = gui.LvlClearPanel;
		control.mainCam.gameObject.AddComponent<cameraShake>();
	}

	static void Shop()
	{
		var store = Script<shop>("shop");
		store.gameObject.AddComponent<AudioSource>();
		// The purchase script sits on the shop's own object.
		store.script = store.gameObject.AddComponent<InappPurchases>();
		// Each item button gets an inactive child named after it plus " selected".
		GameObject ItemButton(string name)
		{
			var button = Script<Button>(name).gameObject;
			Child(button, name + " selected", Vector3.zero).SetActive(false);
			return button;
		}
		// The boy button starts as the first, current and last selection all at once.
		store.lastSelected = store.currentSelected = store.firstmale = ItemButton("boyfirst");
		ItemButton("male");
		ItemButton("female");
		store.firstboat = ItemButton("lifeTubefirst");
		ItemButton("sea shell");
		ItemButton("fish");
		store.firstcoin = ItemButton("coinsPACKfirst");
		ItemButton("SACK");
		ItemButton("chest");
		Fill(store, "totalcointext", "priceText");
		// mymusic and the six models were all created by Fill on the line above, so these lines
		// must follow it.
		store.mymusic.AddComponent<AudioSource>();
		foreach (GameObject model in new[] { store.boych, store.malech, store.femalech, store.lifeTube, store.fish, store.seaShell })
			model.AddComponent<rotateItself>();
	}

	static void AdScene()
	{
		var show = Script<DemoAdShow>("DemoAdShow");
		// The listener sits on the same object as CallAdManager, because call_ShowCachedAd finds
		// it with GetComponent on its own object.
		show.m_AdListener = show.gameObject.AddComponent<AdListenerManager>();
		show.m_adManager = show.gameObject.AddComponent<CallAdManager>();
		show.AdsSwitchScript = show.gameObject.AddComponent<SwitchAds>();
		Script<clickManagr>("clickManagr");
	}

	static void StandardSample()
	{
		var menu = Script<MenuManager>("MenuManager");
		Fill(menu);
		// The Vast3D object is what call_Vast3D finds with FindObjectOfType.
		menu.Set_Vast2D(Script<Vast2DManager>("Vast2D"));
		menu.Set_Vast3D(Script<Vast3DManager>("Vast3D"));
		menu.Set_Overlay(Script<OverlayAdManager>("Overlay"));
		var caller = Script<AdListenerManager>("CallAdManager");
		// CallAdManager is added beside the AdListenerManager already on "CallAdManager", since it
		// looks the listener up on its own object.
		Script<experianceAds>("experianceAds").myObj = caller.gameObject.AddComponent<CallAdManager>();
	}

	static void RewardDemo()
	{
		var demo = Script<RewardDemoScript>("RewardDemoScript");
		// The demo gets the rewarded cube ad prefab, the same kind Level gives RewardScript.
		demo.rewardAdPrefab = CubeAd(true);
		Fill(demo, "gameParent", "menu", "rewardedAdObj");
		Script<revivePanelScript>("revivePanel");
		Script<clickManagr>("clickManagr");
	}

	static void Demo()
	{
		var demo = Script<Demo>("Demo");
		demo.m_AdListener = demo.gameObject.AddComponent<AdListenerManager>();
		// The same listener-beside-manager pairing as in AdScene, which call_ShowCachedAd relies
		// on.
		demo.manager = demo.gameObject.AddComponent<CallAdManager>();
		demo.adSwitchScript = demo.gameObject.AddComponent<SwitchAds>();
	}
}
