/*
 * Builds a console-driven test bed for the menu and race code, using the engine stub's objects. It
 * wires the menu scene, then installs a race-scene builder that Application.LoadLevel calls. It
 * then runs a frame loop that takes commands from standard input. Every object is made inactive
 * and queued, and ActivateAll switches the queue on in creation order, parents before children,
 * once all fields are set. A reader thread feeds lines into a queue. Each loop pass runs one
 * Host.Frame, releases any key pressed by the last command, sleeps one step and then handles at
 * most one line through Run. The builders, Run and the loop share toActivate, screens, pending and
 * heldKey.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using static System.Console;

// Objects waiting for ActivateAll; each scene build must call ActivateAll after filling it, or its
// objects stay inactive.
var toActivate = new List<GameObject>();
// Every menu screen, for the show command's list of active screens; the race scene adds none.
var screens = new List<GameObject>();
// Frames still to run before the next command is read, set by the frames command.
int pending = 0;
// Key pressed by the last key command, released after the next frame.
string heldKey = null;

// Built inactive, activated once wired, as a scene load does.
GameObject Make(string name, GameObject parent = null, bool active = true)
{
	var g = new GameObject(name);
	// Switched off at once so nothing on it wakes while its parent and fields are still unset;
	// with active false it stays off until other code turns it on.
	g.SetActive(false);
	g.transform.parent = parent?.transform;
	if (active)
		toActivate.Add(g);
	return g;
}

// Makes a fresh object for each component, so every button or label gets its own object under
// parent, queued for activation.
T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

SwitchMenus Switch(string name, GameObject from, GameObject to)
{
	var button = Add<SwitchMenus>(name, from);
	// The button's object is a child of from, so it is active only while that screen is.
	button.currentObject = from;
	button.nextObject = to;
	return button;
}

GameObject NewScreen(string name, bool active = false)
{
	var g = Make(name, null, active);
	screens.Add(g);
	return g;
}

UILabel Label(GameObject g, string text)
{
	var label = g.AddComponent<UILabel>();
	label.text = text;
	return label;
}

void ActivateAll()
{
	// Creation order puts each parent before its children; a child queued under a parent made with
	// active false stays inactive in the hierarchy.
	foreach (var g in toActivate)
		g.SetActive(true);
	// Cleared so the race-scene build activates only what it made itself.
	toActivate.Clear();
}

// The menu scene.
Make("Init").AddComponent<MainMenuInit>();
// Given an empty Mesh so sharedMesh is not null.
Make("RiderModel").AddComponent<SkinnedMeshRenderer>().sharedMesh = new Mesh();
var managers = Make("Managers");
var riders = managers.AddComponent<RiderManager>();
var levels = managers.AddComponent<LevelManager>();
var weapons = managers.AddComponent<WeaponManager>();
var bikes = managers.AddComponent<BikeManager>();
// Left off; each rider screen's SetActiveOnEnable points at it.
var stage = Make("Stage", null, false);
var main = NewScreen("MainMenu", true);
var settings = NewScreen("SettingsMenu");
var loading = NewScreen("LoadingScreen");

Add<UILabel>("CareerScore", main).gameObject.AddComponent<ScoreLabel>();
Add<SelectRider>("PlayButton", main).currentScreen = main;
Switch("SettingsButton", main, settings);
Add<OnClickQuit>("QuitButton", main);
Add<OnClickBuyFullVersion>("BuyFullButton", main);
Add<OnClickRestorePurchases>("RestoreButton", main);
Add<OnClickGameCenter>("GameCenterButton", main).gameObject.AddComponent<DisableOnAmazon>();
var rate = Add<OnClickURLBasic>("RateButton", main);
rate.AmazonURL = "amzn://moto";
rate.GooglePlayURL = "market://moto";
rate.iPhoneURL = "itms-apps://moto";
rate.osxURL = "macappstore://moto";
rate.Win8URL = "ms-windows-store:moto";
rate.DefaultURL = "https://example.com/moto";
Add<OnClickURL>("WebsiteButton", main).URL = "https://example.com";
var help = Add<TutorialButton>("HelpButton", main);
help.Key = "menu";
help.Header = "HOW TO PLAY";
help.Content = new TextAsset { text = "Pick a rider and race." };
Add<HideAdsOnClick>("NoAdsButton", main);
main.AddComponent<ShowAdsOnEnable>();
var tips = Add<RandomOnEnable>("Tips", main);
// Both tips start off; RandomOnEnable holds the pair.
tips.gameObjs = new[] { Make("Tip1", tips.gameObject, false), Make("Tip2", tips.gameObject, false) };
var more = Make("MorePanel", main, false);
// Listed with the screens so show reports when the panel is open.
screens.Add(more);
Add<SetInactiveOnEnableActiveOnClick>("MoreButton", main).gameObj = more;
Add<DisableMenu>("CloseMore", more).currentObject = more;
more.AddComponent<SetInactiveOnlyOnEnable>().gameObj = tips.gameObject;

// Index n-1 holds rider n's screen; totalRiders matches the array length.
riders.riderScreens = new GameObject[2];
riders.totalRiders = 2;
for (int n = 1; n <= 2; n++)
{
	var screen = NewScreen("Rider" + n);
	Add<SelectNextRider>("NextRider" + n, screen).currentScreen = screen;
	Add<SelectPreviousRider>("PrevRider" + n, screen).currentScreen = screen;
	var panel = Add<RiderStatsManager>("Stats" + n, screen);
	// Stats trade off by rider: n = 1 gives stamina 6, stunts 7, offense 5, defense 6; n = 2 gives
	// 7, 6, 6, 5.
	panel.stamina = 5 + n;
	panel.stunts = 8 - n;
	panel.offense = 4 + n;
	panel.defense = 7 - n;
	// Local helper capturing n and panel: Slider("Stamina") for rider 1 makes a child named
	// Stamina1 under the stats panel.
	UISlider Slider(string stat) => Add<UISlider>(stat + n, panel.gameObject);
	panel.staminaSlider = Slider("Stamina");
	panel.stuntsSlider = Slider("Stunts");
	panel.offenseSlider = Slider("Offense");
	panel.defenseSlider = Slider("Defense");
	var reset = Add<RiderStatClick>("StatsReset" + n, screen);
	reset.target = panel;
	reset.function = "OnClickReset";
	screen.AddComponent<SetActiveOnEnable>().gameObj = stage;
	var choose = Add<SelectBike>("ChooseRider" + n, screen);
	choose.currentScreen = screen;
	// Only rider 2 gets a buy button, nested under its choose button, with a label and a Light for
	// lightToDisable.
	if (n == 2)
	{
		var buy = Add<OnClickBuyRider>("BuyRider2", choose.gameObject);
		Label(buy.gameObject, "CHOOSE");
		buy.lightToDisable = buy.gameObject.AddComponent<Light>();
	}
	riders.riderScreens[n - 1] = screen;
}

var bikeMenu = NewScreen("BikeMenu");
bikes.bikeScreen = bikeMenu;
var colors = bikeMenu.AddComponent<BikeColorSelector>();
// Only Bike1 starts active, matching BikeColorSelector's default selectedBike of 0.
colors.bikes = new[] { Make("Bike1", bikeMenu), Make("Bike2", bikeMenu, false), Make("Bike3", bikeMenu, false) };
Add<SelectNextBike>("NextBike", bikeMenu).bikeColorSelector = colors;
Add<SelectPreviousBike>("PrevBike", bikeMenu).bikeColorSelector = colors;
Add<SelectWeapon>("ChooseBike", bikeMenu).currentScreen = bikeMenu;

var weaponMenu = NewScreen("WeaponMenu");
weapons.weaponScreen = weaponMenu;
weapons.streetbikeNumbers = new List<int> { 1 };
weapons.streetbikeWeapons = new[] { Make("Bat", weaponMenu, false), Make("Chain", weaponMenu, false) };
// Only the chain gets an Animation component.
weapons.streetbikeWeapons[1].AddComponent<Animation>();
weapons.harleyNumbers = new List<int> { 2 };
weapons.harleyWeapons = new[] { Make("Pipe", weaponMenu, false), Make("Gun", weaponMenu, false) };
// The cop lists are empty rather than null.
weapons.copNumbers = new List<int>();
weapons.copWeapons = new GameObject[0];
Add<SelectWeapon>("NextWeapon", weaponMenu).currentScreen = weaponMenu;
var pick = Add<OnClickBuyWeapon>("PickWeapon", weaponMenu);
pick.currentScreen = weaponMenu;
Label(pick.gameObject, "PICK");
weapons.pickWeaponButton = pick.gameObject;

// Index n-1 holds level n's screen, ten in all, matching totalLevels.
levels.levelScreens = new GameObject[10];
levels.totalLevels = 10;
for (int n = 1; n <= 10; n++)
{
	var screen = NewScreen("Level" + n);
	var title = Label(Make("Title" + n, screen), "LEVEL " + n);
	Add<UILabel>("BestScore" + n, screen).gameObject.AddComponent<LevelScoreLabel>();
	Add<SelectNextLevel>("NextLevel" + n, screen).currentScreen = screen;
	Add<SelectPreviousLevel>("PrevLevel" + n, screen).currentScreen = screen;
	// PlayLevel n is a SwitchMenus from the level screen to the loading screen; BuyLevel n sits
	// under it with the level number and the title label.
	var buy = Add<OnClickBuyLevel>("BuyLevel" + n, Switch("PlayLevel" + n, screen, loading).gameObject);
	buy.levelNumber = n;
	buy.otherLabel = title;
	Label(buy.gameObject, "PLAY");
	levels.levelScreens[n - 1] = screen;
}

Add<UILabel>("LoadingLabel", loading);
loading.AddComponent<LoadSelectedLevel>();
Add<SelectLevel>("BackToLevel", loading).currentScreen = loading;

string[] qualities = { "High", "Medium", "Low" };
for (int i = 0; i < 3; i++)
{
	var quality = Add<SetQuality>("Quality" + qualities[i], settings);
	// The cast follows array order: index 0, named High, gets the enum's first value, Medium the
	// second, Low the third; each also switches from settings back to main.
	quality.quality = (SetQuality.ACQuality)i;
	quality.currentObject = settings;
	quality.nextObject = main;
}
var fx = Make("FXButton", settings);
fx.AddComponent<SetFX>().label = Label(fx, "");
Switch("BackButton", settings, main);

// Wakes the whole menu scene at once, after every field is set.
ActivateAll();

// Called by Application.LoadLevel in the engine stub after it destroys the root objects not kept,
// so the race scene is rebuilt on every load; level is only printed.
Host.loadScene = level =>
{
	// The holder stays inactive, so the bike parts and player template under it never run; they
	// only serve as sources for Instantiate.
	var prefabs = Make("Prefabs", null, false);
	var ragdoll = Make("HondaRagdoll", prefabs);
	var ragdollBody = Add<Rigidbody>("RagdollBody", ragdoll).gameObject;
	ragdollBody.tag = "ragdoll rigidbody";
	ragdollBody.AddComponent<SkinnedMeshRenderer>();
	var staticBike = Make("HondaStaticBike", prefabs);
	Add<Rigidbody>("StaticBikeBody", staticBike).gameObject.AddComponent<MeshRenderer>();
	var prefab = Make("Player", prefabs);
	var player = prefab.AddComponent<ACPlayer>();
	player.isHonda = true;
	player.m_HondaRagdoll = ragdoll.transform;
	player.m_HondaStaticBike = staticBike.transform;
	player.ragdollMaterial = new Material();
	player.ragdollTexture = new Texture();
	player.bikeMaterial = new Material();
	player.bikeTexture = new Texture();
	player.bikeCrashClip = new AudioClip();
	player.bodyCrashClip = new AudioClip();
	player.cameraPos = new Transform[3];
	for (int i = 0; i < 3; i++)
	{
		player.cameraPos[i] = Make("CamPos" + i, prefab).transform;
		// Camera slots along z: i = 0 gives -6, 1 gives 0, 2 gives 6, each 2 up.
		player.cameraPos[i].localPosition = new Vector3(0, 2, 6 * i - 6);
	}
	prefab.AddComponent<Car>();
	prefab.AddComponent<VehicleControl>();
	prefab.AddComponent<SoundController>();
	prefab.AddComponent<AerodynamicResistance>();
	prefab.AddComponent<Rigidbody>();
	prefab.AddComponent<AudioSource>();
	prefab.AddComponent<Collider>();
	// Active inside the inactive holder: clones come out active.
	ActivateAll();

	var camera = Make("Main Camera");
	// Camera.main in the engine stub finds the camera by this tag.
	camera.tag = "MainCamera";
	camera.AddComponent<Camera>();
	camera.AddComponent<SmoothFollowNew>().playerPrefab = prefab;
	var control = Make("LevelControl");
	control.tag = "level control";
	var rank = control.AddComponent<ranking>();
	rank.waypoints = new Transform[2];
	for (int i = 0; i < 2; i++)
	{
		// Waypoints are root objects at z 25 and 50.
		rank.waypoints[i] = Add<Collider>("Waypoint" + (i + 1)).transform;
		rank.waypoints[i].position = new Vector3(0, 0, 25 * (i + 1));
	}
	var gameOver = Make("GameOverMenu", control, false);
	Label(gameOver, "GAME OVER");
	// The game-over menu starts off; pauseMenu.OnGameOver stops time and turns it on.
	control.AddComponent<pauseMenu>().gameOverMenu = gameOver;
	Make("Input").AddComponent<ACInput>();
	var overlay = Make("Overlay").AddComponent<GameOverlayObject>();
	overlay.bonusVision = Make("BonusVision", overlay.gameObject);
	overlay.soulEscapePrefab = Make("SoulEscape", prefabs);
	overlay.bloodPoolPrefab = Make("BloodPool", prefabs);
	overlay.respawnEffect = Make("RespawnEffect", overlay.gameObject, false);
	Add<Collider>("bounds");
	Make("Sky").AddComponent<ACLevel>().parent = camera.transform;
	var sign = Make("Sign").AddComponent<Billboard>();
	sign.cameraToLookAt = camera.camera;
	sign.transform.position = new Vector3(5, 3, 40);
	// The race's player is a clone of the template, placed 1 up at the origin; it carries its own
	// copy of the template's rigidbody, set moving at 30 along z.
	var clone = (ACPlayer)Object.Instantiate(player, new Vector3(0, 1, 0), Quaternion.identity);
	clone.rigidbody.velocity = new Vector3(0, 0, 30);
	// Activates the camera, control, input, overlay, sky and sign made after the first call; the
	// clone was never queued, as Instantiate does not go through Make.
	ActivateAll();
	WriteLine("Race scene built for " + level);
};

void Run(string command, string arg)
{
	bool isNumber = int.TryParse(arg, out int number);
	var target = GameObject.Find(arg);
	// The lookups run for every command; collider is null when no object was found or it has no
	// Collider.
	var collider = target?.GetComponent<Collider>();
	var player = Object.FindObjectOfType(typeof(ACPlayer)) as ACPlayer;
	if (command == "click" && target == null)
		WriteLine("No active object named " + arg);
	else if (command == "click")
	{
		// Sends the click, then a press and a release, so handlers on any of the three messages
		// fire.
		target.SendMessage("OnClick");
		target.SendMessage("OnPress", true);
		target.SendMessage("OnPress", false);
	}
	else if ((command == "touch" || command == "crash") && player == null)
		WriteLine("No player");
	else if (command == "touch" && collider == null)
		WriteLine("No collider named " + arg);
	else if (command == "touch")
		player.gameObject.SendMessage("OnTriggerEnter", collider);
	else if (command == "crash" && isNumber)
		player.gameObject.SendMessage("Ragdoll", number);
	else if (command == "key" && arg != "")
	{
		Host.Key(arg, true);
		// Held only until the main loop's next frame ends, so GetKeyDown sees it on one frame.
		heldKey = arg;
	}
	else if (command == "frames" && isNumber)
		pending = number - 1;
	else if (command == "pause")
	{
		// Pause, then resume, in a single command.
		Host.Broadcast("OnApplicationPause", true);
		Host.Broadcast("OnApplicationPause", false);
	}
	else if (command == "show")
	{
		// Only screens active in the hierarchy are listed.
		WriteLine("screens: " + string.Join(", ", screens.Where(s => s.activeInHierarchy).Select(s => s.name)));
		foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel)))
			WriteLine(label.name + ": " + label.text.Replace("\n", " / "));
		if (player != null)
			WriteLine($"player at z {player.transform.position.z:0.0}");
		WriteLine("prefs: " + string.Join(", ", Host.Prefs().Select(pref => pref.Key + "=" + pref.Value)));
	}
	else
		WriteLine("usage: click NAME | key K | frames N | touch NAME | crash LIVES | pause | show | quit");
}

var input = new BlockingCollection<string>();
// A background thread, so a ReadLine still blocked does not keep the process alive after the loop
// ends.
new Thread(() =>
{
	string line;
	while ((line = ReadLine()) != null)
		input.Add(line);
	// Marks the end of input, so the loop stops once the queue is empty.
	input.CompleteAdding();
}) { IsBackground = true }.Start();

// One frame, then at most one command.
while (!Host.quit)
{
	// One frame per pass, whether or not a command comes.
	Host.Frame();
	if (heldKey != null)
		Host.Key(heldKey, false);
	heldKey = null;
	// Sleeps one step of real time per frame; Host.step is in seconds.
	Thread.Sleep((int)(Host.step * 1000));
	if (pending > 0)
		pending--;
	else if (input.TryTake(out string line))
	{
		WriteLine("> " + line);
		// Split once: "click Main Camera" gives command click and arg "Main Camera"; a blank line
		// gives one empty word and reaches the usage text.
		string[] words = line.Trim().Split(' ', 2);
		if (words[0] == "quit")
			break;
		Run(words[0], words.Length > 1 ? words[1].Trim() : "");
	}
	else if (input.IsCompleted)
		break;
}
