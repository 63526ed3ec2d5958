/*
 * Checks the menu scripts by building their GameObjects in the stub scene, filling in public
 * fields as a scene would, and then driving them. Frames runs Host frames, and Click, SendMessage
 * and SetActive deliver the clicks, presses and enables that NGUI and the player would send. Each
 * test then reads back PlayerPrefs, active states, label texts, the quality level and the log of
 * store, ad and URL calls. The tests share static state such as PlayerPrefs, the Globals flags and
 * the answersPaid switches of the store stubs. Several screens are made inactive while they are
 * wired, so that their OnEnable runs only after every field is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu scripts joined as a scene holds them, clicked as NGUI does.
/// </summary>
public class MenuTests : SceneTest
{
	[Fact]
	public void MenuStartRestoresQualityStartsStoreAndAdsAndQuitsOnEscape()
	{
		// A stored Quality of 2 is expected to become quality level 3, the same pair as MEDIUM in
		// the quality test further down. The r_sta value of 5 is expected to be reset to 0 on
		// start.
		PlayerPrefs.SetInt("Quality", 2);
		PlayerPrefs.SetInt("r_sta", 5);
		// A skinned mesh with three vertices lets the test check that pausing leaves the mesh at
		// three vertices and logs no error.
		SkinnedMeshRenderer skin = Make("Rider").AddComponent<SkinnedMeshRenderer>();
		skin.sharedMesh = new Mesh { vertices = new Vector3[3] };
		GameObject init = Make("Init");
		init.AddComponent<MainMenuInit>();
		// One frame is enough for Host.Frame to call Start on MainMenuInit before the asserts.
		Frames(1);

		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.False(Screen.autorotateToPortrait);
		Assert.Equal(0, PlayerPrefs.GetInt("r_sta"));
		Assert.Equal(0, PlayerPrefs.GetInt("enableGameCenter", 1));
		foreach (string call in new[] { "GoogleIAB: init", "EtceteraAndroid: review", "FlurryAndroid: session", "AdMobAndroid: init", "AdMobAndroid: interstitial requested" })
			Assert.Contains(call, Log());
		init.SendMessage("OnApplicationPause", true);
		Assert.Equal(3, skin.sharedMesh.vertices.Length);
		Assert.DoesNotContain("Error", Log());
		// Quitting is expected only on the frame after escape is released, not on the frame where
		// it is held down.
		Host.Key("escape", true);
		Frames(1);
		Assert.False(Host.quit);
		Host.Key("escape", false);
		Frames(1);
		Assert.True(Host.quit);
	}

	[Fact]
	public void AmazonStartAsksForItemDataAndKeepsItsAdObject_RemovedAdsStartNoAdNetwork()
	{
		Globals.isAmazonVersion = true;
		Make("Init").AddComponent<MainMenuInit>();
		Frames(1);
		Assert.Contains("AmazonIAP: item data for full_version", Log());
		// The object named EasyAmazon with its ScreenProtector is expected to survive a level load
		// on the Amazon build.
		Application.LoadLevel("Level 1");
		Assert.NotNull(GameObject.Find("EasyAmazon").GetComponent<ScreenProtector>());

		Globals.isAmazonVersion = false;
		// With the full version bought, the Google store still starts but no AdMob call at all may
		// appear in the log.
		ACPrefsManager.SetFullVersion(true);
		Make("Init").AddComponent<MainMenuInit>();
		Frames(1);
		Assert.Contains("GoogleIAB: init", Log());
		Assert.DoesNotContain("AdMobAndroid", Log());
	}

	[Fact]
	public void RiderChoiceWrapsBothWaysAndDebugStartWipesScores()
	{
		GameObject main = Make("Main"), rider1 = Make("Rider1"), rider2 = Make("Rider2");
		rider1.SetActive(false);
		rider2.SetActive(false);
		RiderManager riders = Make("Managers").AddComponent<RiderManager>();
		// There are two rider screens, so next from the second wraps to the first and previous
		// from the first wraps to the second; selectedRider counts from 1 in these asserts.
		riders.riderScreens = new[] { rider1, rider2 };
		riders.totalRiders = 2;
		SelectRider play = Make("Play", main).AddComponent<SelectRider>();
		play.currentScreen = main;
		SelectNextRider next1 = Make("Next1", rider1).AddComponent<SelectNextRider>();
		next1.currentScreen = rider1;
		SelectNextRider next2 = Make("Next2", rider2).AddComponent<SelectNextRider>();
		next2.currentScreen = rider2;
		SelectPreviousRider previous1 = Make("Previous1", rider1).AddComponent<SelectPreviousRider>();
		previous1.currentScreen = rider1;
		Frames(1);

		Click(play);
		Assert.True(rider1.activeSelf);
		Assert.False(main.activeSelf);
		Click(next1);
		Assert.True(rider2.activeSelf);
		Click(next2);
		Assert.True(rider1.activeSelf);
		Assert.False(rider2.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedRider"));
		Click(previous1);
		Assert.True(rider2.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("selectedRider"));

		ACPrefsManager.SetScore(40);
		ACPrefsManager.SetScore(8, 7);
		// In debug mode a new RiderManager is expected to wipe both the career score (40) and the
		// level 8 score (7) on its Start.
		ACPrefsManager.debug = true;
		Make("Managers").AddComponent<RiderManager>();
		Frames(1);
		Assert.Equal(0, ACPrefsManager.GetScore());
		Assert.Equal(0, ACPrefsManager.GetScore(8));
	}

	[Fact]
	public void RiderStatsShowOnTheSlidersAndComeBackOnReset()
	{
		GameObject screen = Make("Rider1");
		// The screen stays inactive while the sliders are attached, so RiderStatsManager gets its
		// OnEnable only at the SetActive(true) below, after its fields are set.
		screen.SetActive(false);
		RiderStatsManager stats = screen.AddComponent<RiderStatsManager>();
		stats.stamina = 7;
		stats.defense = 10;
		stats.staminaSlider = screen.AddComponent<UISlider>();
		stats.stuntsSlider = screen.AddComponent<UISlider>();
		stats.offenseSlider = screen.AddComponent<UISlider>();
		stats.defenseSlider = screen.AddComponent<UISlider>();
		RiderStatClick reset = Make("Reset", screen).AddComponent<RiderStatClick>();
		reset.target = stats;
		reset.function = "OnClickReset";
		screen.SetActive(true);
		// A slider shows its stat divided by ten: stamina 7 gives 0.7 and defense 10 gives 1.0.
		// Stamina is also written to r_sta.
		Assert.Equal(0.7f, stats.staminaSlider.sliderValue, 3);
		Assert.Equal(1f, stats.defenseSlider.sliderValue, 3);
		Assert.Equal(7, PlayerPrefs.GetInt("r_sta"));

		// The slider and the pref are changed by hand so that the reset click can be seen to
		// restore both from the stats.
		stats.staminaSlider.sliderValue = 0.2f;
		PlayerPrefs.SetInt("r_sta", 2);
		Click(reset);
		Assert.Equal(0.7f, stats.staminaSlider.sliderValue, 3);
		Assert.Equal(7, PlayerPrefs.GetInt("r_sta"));
	}

	/// <summary>
	/// Adds a BikeManager and a SelectBike on the rider screen. A locked rider also gets a Buy
	/// child labelled CHOOSE with OnClickBuyRider. One frame then runs their Start.
	/// </summary>
	static SelectBike ChooseRider(GameObject screen, GameObject bikeMenu, bool locked)
	{
		Make("Managers").AddComponent<BikeManager>().bikeScreen = bikeMenu;
		SelectBike choose = Make("Choose", screen).AddComponent<SelectBike>();
		choose.currentScreen = screen;
		if (locked)
		{
			GameObject buy = Make("Buy", choose.gameObject);
			buy.AddComponent<UILabel>().text = "CHOOSE";
			buy.AddComponent<OnClickBuyRider>();
		}
		Frames(1);
		return choose;
	}

	[Fact]
	public void LockedRiderStartsAPurchaseAndOpensOncePaid_BikesWrapBothWays()
	{
		GameObject rider2 = Make("Rider2"), bikeMenu = Make("BikeMenu");
		bikeMenu.SetActive(false);
		SelectBike choose = ChooseRider(rider2, bikeMenu, true);
		// An unpaid purchase is logged as failed, the label turns to UNLOCK and the bike menu
		// stays closed.
		Click(choose);
		Assert.Contains("GoogleIAB: purchase full_version: failed", Log());
		Assert.Equal("UNLOCK", choose.GetComponentInChildren<UILabel>().text);
		Assert.False(bikeMenu.activeSelf);

		// Once the store answers paid, the click buys the full version. A rebuilt locked rider
		// then keeps CHOOSE and opens the bike menu.
		GoogleIAB.answersPaid = true;
		Click(choose);
		Assert.True(ACPrefsManager.GetFullVersion());
		choose = ChooseRider(rider2, bikeMenu, true);
		Assert.Equal("CHOOSE", choose.GetComponentInChildren<UILabel>().text);
		Click(choose);
		Assert.True(bikeMenu.activeSelf);
		Assert.False(rider2.activeSelf);

		BikeColorSelector selector = bikeMenu.AddComponent<BikeColorSelector>();
		selector.bikes = new[] { Make("Bike1", bikeMenu), Make("Bike2", bikeMenu), Make("Bike3", bikeMenu) };
		SelectNextBike next = Make("Next", bikeMenu).AddComponent<SelectNextBike>();
		next.bikeColorSelector = selector;
		SelectPreviousBike previous = Make("Previous", bikeMenu).AddComponent<SelectPreviousBike>();
		previous.bikeColorSelector = selector;
		// selectedBike counts from 0. Previous from bike 0 wraps to 2 of three, and next from 2
		// wraps back to 0, with only the chosen bike active each time.
		Click(previous);
		Assert.Equal(2, PlayerPrefs.GetInt("selectedBike"));
		Assert.Equal(new[] { false, false, true }, Array.ConvertAll(selector.bikes, b => b.activeSelf));
		Click(next);
		Assert.Equal(0, PlayerPrefs.GetInt("selectedBike"));
		Assert.Equal(new[] { true, false, false }, Array.ConvertAll(selector.bikes, b => b.activeSelf));
	}

	[Fact]
	public void FreeRiderGoesStraightToTheBikes()
	{
		GameObject rider1 = Make("Rider1"), bikeMenu = Make("BikeMenu");
		bikeMenu.SetActive(false);
		Click(ChooseRider(rider1, bikeMenu, false));
		Assert.True(bikeMenu.activeSelf);
		// A rider without OnClickBuyRider must reach the bike menu with no purchase call in the
		// log.
		Assert.DoesNotContain("purchase", Log());
	}

	[Fact]
	public void WeaponScreenOpensOnWeaponZeroStepsAndLockedWeaponsStartAPurchase()
	{
		GameObject bikeMenu = Make("BikeMenu"), weaponMenu = Make("WeaponMenu"), level1 = Make("Level1");
		weaponMenu.SetActive(false);
		level1.SetActive(false);
		GameObject managers = Make("Managers");
		WeaponManager weapons = managers.AddComponent<WeaponManager>();
		weapons.weaponScreen = weaponMenu;
		GameObject bat = Make("Bat", weaponMenu), chain = Make("Chain", weaponMenu);
		Animation swing = chain.AddComponent<Animation>();
		// Only the streetbike list has weapons. With selectedRider 1 the test expects this list to
		// be shown, starting at the bat.
		weapons.streetbikeWeapons = new[] { bat, chain };
		weapons.harleyWeapons = new GameObject[0];
		weapons.copWeapons = new GameObject[0];
		// Weapon 1, the chain, is the one the asserts treat as locked: its label turns to UNLOCK
		// and picking it starts a purchase.
		weapons.streetbikeNumbers = new List<int> { 1 };
		weapons.harleyNumbers = new List<int>();
		weapons.copNumbers = new List<int>();
		GameObject pick = Make("Pick", weaponMenu);
		UILabel label = pick.AddComponent<UILabel>();
		label.text = "PICK";
		OnClickBuyWeapon buy = pick.AddComponent<OnClickBuyWeapon>();
		buy.currentScreen = weaponMenu;
		weapons.pickWeaponButton = pick;
		managers.AddComponent<LevelManager>().levelScreens = new[] { level1 };
		SelectWeapon open = Make("ChooseBike", bikeMenu).AddComponent<SelectWeapon>();
		open.currentScreen = bikeMenu;
		SelectWeapon next = Make("Next", weaponMenu).AddComponent<SelectWeapon>();
		next.currentScreen = weaponMenu;
		PlayerPrefs.SetInt("selectedRider", 1);
		// One frame runs Start on the managers and buttons before any click.
		Frames(1);

		Click(open);
		Assert.False(bikeMenu.activeSelf);
		Assert.True(bat.activeSelf);
		Assert.False(chain.activeSelf);
		Click(next);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedWeapon"));
		// The chain is expected to start its animation when it is shown.
		Assert.True(chain.activeSelf && swing.isPlaying);
		Assert.False(bat.activeSelf);
		Assert.Equal("UNLOCK", label.text);
		Click(buy);
		Assert.Contains("GoogleIAB: purchase full_version: failed", Log());
		Assert.True(weaponMenu.activeSelf);

		// With two weapons, next from weapon 1 wraps to 0. Weapon 0 shows PICK, and picking it
		// opens the first level screen and closes the weapon menu.
		Click(next);
		Assert.Equal(0, PlayerPrefs.GetInt("selectedWeapon"));
		Assert.Equal("PICK", label.text);
		Click(buy);
		Assert.True(level1.activeSelf);
		Assert.False(weaponMenu.activeSelf);
	}

	[Fact]
	public void LevelChoiceWrapsBothWaysAndLabelsShowTheScores()
	{
		GameObject[] screens = { Make("Level1"), Make("Level2"), Make("Level3") };
		screens[1].SetActive(false);
		screens[2].SetActive(false);
		LevelManager levels = Make("Managers").AddComponent<LevelManager>();
		levels.levelScreens = screens;
		levels.totalLevels = 3;
		SelectPreviousLevel previous = Make("Previous", screens[0]).AddComponent<SelectPreviousLevel>();
		previous.currentScreen = screens[0];
		SelectNextLevel next = Make("Next", screens[2]).AddComponent<SelectNextLevel>();
		next.currentScreen = screens[2];
		SelectLevel select = Make("Select", screens[0]).AddComponent<SelectLevel>();
		select.currentScreen = screens[0];
		// SetScore takes the level and then the score, so level 3 has a best score of 250. The
		// one-argument call sets the career score to 1200.
		ACPrefsManager.SetScore(3, 250);
		ACPrefsManager.SetScore(1200);
		GameObject best = Make("Best", screens[2]);
		UILabel bestLabel = best.AddComponent<UILabel>();
		best.AddComponent<LevelScoreLabel>();
		GameObject career = Make("Career");
		UILabel careerLabel = career.AddComponent<UILabel>();
		career.AddComponent<ScoreLabel>();
		Frames(1);
		Assert.Equal("CAREER SCORE:\n1200", careerLabel.text);

		// Previous from the first of three screens wraps to the third, whose label reads the level
		// 3 score of 250.
		Click(previous);
		Assert.True(screens[2].activeSelf);
		Assert.False(screens[0].activeSelf);
		Assert.Equal("BEST SCORE:\n250", bestLabel.text);
		// Next from the third wraps to the first, and selectedLevel counts from 1.
		Click(next);
		Assert.True(screens[0].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedLevel"));
		// A selectedLevel of 2 makes the select button open screens[1], the level number minus
		// one.
		PlayerPrefs.SetInt("selectedLevel", 2);
		Click(select);
		Assert.True(screens[1].activeSelf);
	}

	[Fact]
	public void LockedLevelStartsAPurchaseUntilTheLevelBeforeHasAScore()
	{
		Assert.True(ACPrefsManager.IsLevelUnlocked(1));
		// Level 2 is expected to be locked while level 1 has a score of 0, and open once it has
		// 100.
		foreach (int levelOneScore in new[] { 0, 100 })
		{
			// Loading Menu and clearing the log give each pass a fresh scene and a fresh log.
			Application.LoadLevel("Menu");
			log.GetStringBuilder().Clear();
			ACPrefsManager.SetScore(1, levelOneScore);
			GameObject level2 = Make("Level2"), loading = Make("Loading");
			loading.SetActive(false);
			UILabel title = level2.AddComponent<UILabel>();
			title.text = "LEVEL 2";
			SwitchMenus play = Make("Play", level2).AddComponent<SwitchMenus>();
			play.currentObject = level2;
			play.nextObject = loading;
			GameObject buy = Make("Buy", play.gameObject);
			UILabel label = buy.AddComponent<UILabel>();
			label.text = "PLAY";
			OnClickBuyLevel levelLock = buy.AddComponent<OnClickBuyLevel>();
			levelLock.levelNumber = 2;
			levelLock.otherLabel = title;
			levelLock.lightToDisable = buy.AddComponent<Light>();
			Frames(1);
			Click(play);

			bool open = levelOneScore > 0;
			Assert.Equal(open ? "PLAY" : "UNLOCK", label.text);
			Assert.Equal(open ? "LEVEL 2" : "LEVEL 2\nLOCKED", title.text);
			Assert.Equal(open, loading.activeSelf);
			Assert.Equal(!open, level2.activeSelf);
			Assert.Equal(open, Globals.isShowingBannerAd);
			// Split gives one more piece than there are matches. So 1 means that no failed
			// purchase was logged, and 2 means exactly one was.
			Assert.Equal(open ? 1 : 2, Log().Split("purchase full_version: failed").Length);
		}
	}

	/// <summary>
	/// LoadSelectedLevel is added while Loading is inactive, so its OnEnable runs at
	/// SetActive(true) with the label child already in place.
	/// </summary>
	static UILabel StartLoading(int level)
	{
		PlayerPrefs.SetInt("selectedLevel", level);
		GameObject loading = Make("Loading");
		loading.SetActive(false);
		UILabel label = Make("Label", loading).AddComponent<UILabel>();
		loading.AddComponent<LoadSelectedLevel>();
		loading.SetActive(true);
		return label;
	}

	[Fact]
	public void BundledLevelLoadsAndLevelTenDownloadsFromTheLevelServer()
	{
		// WWW_ROOT points four folders up from the test binaries to stubs/www, where the level 10
		// download is looked for.
		Environment.SetEnvironmentVariable("WWW_ROOT", Path.Combine(AppContext.BaseDirectory, "../../../../stubs/www"));
		UILabel label = StartLoading(1);
		// Level 1 needs no download: the label reads LOADING..., an interstitial is shown, and the
		// level is loaded after one frame.
		Assert.Equal("LOADING...", label.text);
		Assert.Contains("AdMobAndroid: interstitial shown", Log());
		Frames(1);
		Assert.Equal("Level 1", Application.loadedLevelName);

		label = StartLoading(10);
		Assert.Equal("DOWNLOADING...", label.text);
		// Level 10 is downloaded instead, so it needs a few frames before the download is done and
		// the level loads.
		Frames(3);
		Assert.Equal("Level 10", Application.loadedLevelName);
	}

	[Fact]
	public void FailedDownloadShowsTheErrorAndLoadsNothing()
	{
		// An empty temporary folder as WWW_ROOT makes the download fail. The label then shows the
		// error and the loaded level stays Empty.
		Environment.SetEnvironmentVariable("WWW_ROOT", Directory.CreateTempSubdirectory().FullName);
		UILabel label = StartLoading(10);
		Frames(3);
		Assert.Equal("CAN'T DOWNLOAD. EXIT GAME AND RETRY.", label.text);
		Assert.Equal("Empty", Application.loadedLevelName);
	}

	[Fact]
	public void FullVersionIsBoughtOnlyWhenTheStorePaysAndIsRestoredAfterAReinstall()
	{
		GameObject menu = Make("Main");
		OnClickBuyFullVersion buy = Make("Buy", menu).AddComponent<OnClickBuyFullVersion>();
		Frames(1);
		// An unpaid purchase keeps the buy button visible, and restoring is still offered.
		Click(buy);
		Assert.Contains("GoogleIAB: purchase full_version: failed", Log());
		Assert.True(buy.gameObject.activeSelf);
		Assert.True(Globals.CanRestorePurchases());

		GoogleIAB.answersPaid = true;
		Click(buy);
		Assert.False(buy.gameObject.activeSelf);
		// Deleting all prefs stands for a reinstall, after which the restore click must bring the
		// full version back.
		PlayerPrefs.DeleteAll();
		OnClickRestorePurchases restore = Make("Restore", menu).AddComponent<OnClickRestorePurchases>();
		Click(restore);
		Assert.True(ACPrefsManager.GetFullVersion());
		// Disabling and re-enabling the menu sends OnEnable, which is expected to hide the restore
		// button now that the full version is owned.
		menu.SetActive(false);
		menu.SetActive(true);
		Assert.False(restore.gameObject.activeSelf);
	}

	[Fact]
	public void UnpaidRestoreFindsNothing_AmazonBuildBuysAndRestoresThroughAmazon()
	{
		// With nothing paid, restoring must not grant the full version. The Amazon build then buys
		// and restores through AmazonIAP.
		Globals.RestorePurchases();
		Assert.False(ACPrefsManager.GetFullVersion());
		Globals.isAmazonVersion = true;
		AmazonIAP.answersPaid = true;
		Globals.BuyFullVersion();
		Assert.Contains("AmazonIAP: purchase full_version: paid", Log());
		PlayerPrefs.DeleteAll();
		Globals.RestorePurchases();
		Assert.True(ACPrefsManager.GetFullVersion());
	}

	[Fact]
	public void QualityCodesMatchBothWaysAndFXToggles()
	{
		GameObject settings = Make("Settings"), main = Make("Main");
		SetQuality button = Make("Quality", settings).AddComponent<SetQuality>();
		button.currentObject = settings;
		button.nextObject = main;
		// Each row pairs a quality setting with its stored code and its quality level: HIGH 3 and
		// 4, MEDIUM 2 and 3, LOW 1 and 0.
		foreach (var (quality, code, level) in new[] { (SetQuality.ACQuality.HIGH, 3, 4), (SetQuality.ACQuality.MEDIUM, 2, 3), (SetQuality.ACQuality.LOW, 1, 0) })
		{
			settings.SetActive(true);
			main.SetActive(false);
			button.quality = quality;
			Click(button);
			Assert.Equal(code, PlayerPrefs.GetInt("Quality"));
			Assert.Equal(level, QualitySettings.GetQualityLevel());
			Assert.True(main.activeSelf && !settings.activeSelf);
			// The level is set to 2 before a new MainMenuInit runs, so the assert shows that the
			// start restores the level from the stored code.
			QualitySettings.SetQualityLevel(2);
			Make("Init", main).AddComponent<MainMenuInit>();
			Frames(1);
			Assert.Equal(level, QualitySettings.GetQualityLevel());
		}

		// The FX button is added while settings is inactive, so its OnEnable sets the label only
		// after the label field is set. FXEnabled starts at 0 and the label offers the opposite,
		// TURN FX ON.
		settings.SetActive(false);
		SetFX fx = Make("FX", settings).AddComponent<SetFX>();
		fx.label = fx.gameObject.AddComponent<UILabel>();
		settings.SetActive(true);
		Assert.Equal("TURN FX ON", fx.label.text);
		Click(fx);
		Assert.Equal(1, PlayerPrefs.GetInt("FXEnabled"));
		Assert.Equal("TURN FX OFF", fx.label.text);
		Click(fx);
		Assert.Equal(0, PlayerPrefs.GetInt("FXEnabled"));
		Assert.Equal("TURN FX ON", fx.label.text);
	}

	[Fact]
	public void BannerShowsOnEnableHidesOnClickAndStaysOffOnceRemoved()
	{
		GameObject menu = Make("Main");
		menu.SetActive(false);
		menu.AddComponent<ShowAdsOnEnable>();
		HideAdsOnClick hide = Make("NoAds", menu).AddComponent<HideAdsOnClick>();
		GameObject gameCenter = Make("GameCenter", menu);
		gameCenter.AddComponent<DisableOnAmazon>();
		menu.SetActive(true);
		// Ten frames pass before the banner is checked.
		Frames(10);
		Assert.True(Globals.isShowingBannerAd);
		Assert.Contains("AdMobAndroid: banner shown", Log());
		Assert.True(gameCenter.activeSelf);
		Click(hide);
		Assert.False(Globals.isShowingBannerAd);
		Assert.Contains("AdMobAndroid: banner removed", Log());

		// With the full version on the Amazon build, re-enabling the menu must show no banner, and
		// DisableOnAmazon must hide the GameCenter object.
		ACPrefsManager.SetFullVersion(true);
		Globals.isAmazonVersion = true;
		menu.SetActive(false);
		menu.SetActive(true);
		Frames(10);
		Assert.False(Globals.isShowingBannerAd);
		Assert.False(gameCenter.activeSelf);
	}

	[Fact]
	public void LinksOpenTheBuildsStoreAndQuitQuits()
	{
		GameObject menu = Make("Main");
		OnClickURL site = Make("Site", menu).AddComponent<OnClickURL>();
		site.URL = "https://site.example/";
		OnClickURLBasic rate = Make("Rate", menu).AddComponent<OnClickURLBasic>();
		rate.AmazonURL = "amazon";
		rate.GooglePlayURL = "googleplay";
		rate.DefaultURL = "default";
		OnClickGameCenter gameCenter = Make("GameCenter", menu).AddComponent<OnClickGameCenter>();
		OnClickQuit quit = Make("Quit", menu).AddComponent<OnClickQuit>();
		Click(site);
		Assert.Contains("Application.OpenURL https://site.example/", Log());
		// The rate button is expected to react only to a press of true. It picks the Google Play
		// link unless the build is Amazon.
		rate.gameObject.SendMessage("OnPress", false);
		Assert.DoesNotContain("OpenURL googleplay", Log());
		rate.gameObject.SendMessage("OnPress", true);
		Assert.Contains("Application.OpenURL googleplay", Log());
		Globals.isAmazonVersion = true;
		rate.gameObject.SendMessage("OnPress", true);
		Assert.Contains("Application.OpenURL amazon", Log());

		Click(gameCenter);
		Assert.True(gameCenter.gameObject.activeSelf);
		// After enableGameCenter is set to 0, one frame is expected to hide the GameCenter button.
		PlayerPrefs.SetInt("enableGameCenter", 0);
		Frames(1);
		Assert.False(gameCenter.gameObject.activeSelf);
		Click(quit);
		Assert.True(Host.quit);
	}

	[Fact]
	public void TutorialShowsOnceThenAgainWhenForced()
	{
		GameObject screen = Make("Weapons");
		screen.SetActive(false);
		TutorialButton help = Make("Help", screen).AddComponent<TutorialButton>();
		help.Key = "weapons";
		help.Header = "WEAPONS";
		help.Content = new TextAsset { text = "Tap to attack." };
		// Enabling the screen twice must show the tutorial alert only once, and the click shows it
		// again. Split gives 2 pieces for one alert and 3 for two.
		screen.SetActive(true);
		screen.SetActive(false);
		screen.SetActive(true);
		Assert.Equal(2, Log().Split("alert WEAPONS: Tap to attack.").Length);
		Click(help);
		Assert.Equal(3, Log().Split("alert WEAPONS: Tap to attack.").Length);
	}

	[Fact]
	public void MenuHelpersShowAndHideTheirObjects()
	{
		GameObject screen = Make("Screen"), stage = Make("Stage"), panel = Make("Panel"), logo = Make("Logo");
		screen.SetActive(false);
		stage.SetActive(false);
		screen.AddComponent<SetActiveOnEnable>().gameObj = stage;
		SetInactiveOnEnableActiveOnClick more = Make("More", screen).AddComponent<SetInactiveOnEnableActiveOnClick>();
		more.gameObj = panel;
		Make("Hider", screen).AddComponent<SetInactiveOnlyOnEnable>().gameObj = logo;
		GameObject tips = Make("Tips", screen);
		RandomOnEnable random = tips.AddComponent<RandomOnEnable>();
		random.gameObjs = new[] { Make("Tip1", tips), Make("Tip2", tips), Make("Tip3", tips) };
		DisableMenu close = Make("Close", panel).AddComponent<DisableMenu>();
		close.currentObject = panel;

		// On enable, the stage is shown, the panel and the logo are hidden, and exactly one tip is
		// shown at random.
		screen.SetActive(true);
		Assert.True(stage.activeSelf);
		Assert.False(panel.activeSelf);
		Assert.False(logo.activeSelf);
		Assert.Single(random.gameObjs, tip => tip.activeSelf);
		Click(more);
		Assert.True(panel.activeSelf);
		Click(close);
		Assert.False(panel.activeSelf);
		// Disabling the screen is expected to bring the logo back and to leave the stage active.
		screen.SetActive(false);
		Assert.True(logo.activeSelf);
		Assert.True(stage.activeSelf);
	}
}
