/*
 * Drives the menu, map and store scenes through a simulated host and checks what they leave
 * behind: the last opened address, analytics events, ad counters, saved preferences, object
 * activity and transforms. Each test either builds a scene at once with Scene or registers
 * builders with Host.Register and loads them. It then taps colliders, clicks UI buttons or
 * advances time with Host.Step, Host.Run and Host.RunUntil before asserting. Instance fields such
 * as home, van, grid and locks are filled inside setup callbacks, so a helper's scene must be
 * built before those fields are read. Exact counts, such as five analytics events, assume that
 * static ad, dialog and preference state starts empty in each test.
 */
using System.Collections.Generic;
using ChartboostSDK;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

/// <summary>Links, sound, the main-menu ad, the rate prompt, scenery, the map and the store.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Every assertion reads the last opened address or the newest event, so each check refers only
	/// to the tap or click just before it.
	/// </summary>
	[Fact]
	public void Links_open_their_addresses_and_log_their_events()
	{
		// Declared outside the setup lambda so the callback can fill them and the test body can
		// use them after Scene returns.
		GameObject promo = null, moreGames = null, rateUs = null, likeUs = null, mapRate = null;
		Scene("Main", () =>
		{
			MainCamera();
			promo = Obj("crossprombtn3", new Vector3(-2, 0, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(Play));
			moreGames = Obj("moregames", new Vector3(0, 2, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(UrlManage));
			rateUs = Obj("rate us", new Vector3(0, -2, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(UrlManage));
			likeUs = UiButton("like us", typeof(UrlManage));
			OnClick(likeUs, likeUs.GetComponent<UrlManage>().LikeUs);
			mapRate = UiButton("rate", typeof(UrlScript));
			OnClick(mapRate, mapRate.GetComponent<UrlScript>().RateUs);
		});
		// events[^1] is the entry logged by the most recent action.
		var events = FlurryAnalyticsManager.getInstance().events;

		Host.Tap(promo);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.petwashandplay", Application.lastOpenedURL);
		Assert.Equal("CrossProm_MM_PetWash", events[^1]);

		Host.Tap(rateUs);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.Company.KidsDocter", Application.lastOpenedURL);
		Assert.Equal("MM_RateUs_Btn", events[^1]);

		// The like button is checked only by its address; no event is asserted for it.
		Host.Click(likeUs);
		Assert.Equal("https://www.facebook.com/examplestudio", Application.lastOpenedURL);

		// The map's rate button is checked only by its event, not by an address.
		Host.Click(mapRate);
		Assert.Equal("Map_RateUs_Btn", events[^1]);

		// More games: nothing is cached at first, so it asks for a page and shows it on the retry.
		Host.Tap(moreGames);
		Assert.Equal(0, Chartboost.moreAppsShown);
		// Just past one second the retry shows the page once, and the two further seconds below
		// confirm it is not shown a second time.
		Host.Run(1.05f);
		Assert.Equal(1, Chartboost.moreAppsShown);
		Host.Run(2f);
		Assert.Equal(1, Chartboost.moreAppsShown);
	}

	[Fact]
	public void Each_cross_promotion_button_opens_its_own_page()
	{
		var buttons = new List<GameObject>();
		Scene("Main", () =>
		{
			MainCamera();
			// i - 3 places buttons 1 to 5 at x = -2, -1, 0, 1 and 2, so no two colliders overlap
			// and each tap hits one button.
			for (int i = 1; i <= 5; i++) buttons.Add(Obj("crossprombtn" + i, new Vector3(i - 3, 0, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(Play)));
		});
		// A set drops duplicates, so a count of five proves no two buttons opened the same page.
		var urls = new HashSet<string>();
		foreach (GameObject b in buttons)
		{
			Host.Tap(b);
			urls.Add(Application.lastOpenedURL);
			// Each tap also starts that button's own click sound.
			Assert.True(b.GetComponent<AudioSource>().isPlaying);
		}
		Assert.Equal(5, urls.Count);
		// Exactly one analytics event per tap, five taps in all.
		Assert.Equal(5, FlurryAnalyticsManager.getInstance().events.Count);
	}

	[Fact]
	public void Sound_off_mutes_and_swaps_to_sound_on_and_back()
	{
		GameObject off = null, on = null;
		Scene("Main", () =>
		{
			MainCamera();
			// Both buttons sit at the same point; with only one active at a time, a tap there
			// reaches whichever is showing, and each holds the other so it can reveal it.
			off = Obj("volume off", new Vector3(1, 0, 0), typeof(BoxCollider2D), typeof(VolumeOff));
			on = Obj("volume on", new Vector3(1, 0, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(VolumeOn));
			on.SetActive(false);
			off.GetComponent<VolumeOff>().volumeOff = on;
			on.GetComponent<VolumeOn>().volumeOn = off;
		});

		Host.Tap(off);
		// Muting is global through AudioListener.volume, set to 0 here and back to 1 below.
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(off.activeSelf);
		Assert.True(on.activeSelf);

		Host.Tap(on);
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(off.activeSelf);
		Assert.False(on.activeSelf);
	}

	/// <summary>
	/// Shared by the two interstitial tests: a camera plus the object carrying the main-menu ad
	/// script.
	/// </summary>
	static void MainWithAd() { MainCamera(); Obj("chartboost", typeof(ChartboostAdd)); }

	[Fact]
	public void Main_menu_shows_one_interstitial_on_the_first_visit_only()
	{
		// Map needs a registered builder so that Application.LoadLevel("Map") has a scene to
		// build.
		Host.Register("Map", () => MainCamera());
		Scene("Main", MainWithAd);

		// A single step shows nothing yet; the interstitial only appears after about a second.
		Host.Step();
		Assert.Equal(0, Chartboost.interstitialsShown);
		Host.Run(1.05f);
		Assert.Equal(1, Chartboost.interstitialsShown);

		// The round trip through Map rebuilds the ad object, yet the count stays at one after
		// three more seconds, so the first-visit rule holds across scene loads.
		Application.LoadLevel("Map");
		Host.Step();
		Application.LoadLevel("Main");
		Host.Run(3f);
		Assert.Equal(1, Chartboost.interstitialsShown);
	}

	[Fact]
	public void No_main_menu_interstitial_once_ads_are_removed()
	{
		// Set before the scene is built, the remove-ads flag must stop both the show and the
		// caching of an interstitial at the game-start location.
		PlayerPrefs.SetInt("NoaddskidDoctor", 1);
		Scene("Main", MainWithAd);
		Host.Run(3f);
		Assert.Equal(0, Chartboost.interstitialsShown);
		Assert.False(Chartboost.hasInterstitial(CBLocation.GameStart));
	}

	/// <summary>
	/// Set by the Map builder in MapAndMain and read by GoHome; each load of Map replaces it.
	/// </summary>
	GameObject home;

	void MapAndMain()
	{
		Host.Register("Main", () => { MainCamera(); Obj("RateManagerSysten", typeof(RateManager)); });
		Host.Register("Map", () =>
		{
			MainCamera();
			home = UiButton("home", typeof(AudioSource), typeof(MapToHome));
			// A click fails at 0.2 s and succeeds after 0.6 s, so the button becomes clickable
			// somewhere in between.
			home.GetComponent<Button>().enabled = false;
			OnClick(home, home.GetComponent<MapToHome>().Home);
		});
		Host.Load("Map");
	}

	void GoHome()
	{
		// Waits past the button's delay, demands a working click, gives Main up to 1.5 s to load,
		// then steps once so Main's objects run before the dialog is checked.
		Host.Run(0.6f);
		Assert.True(Host.Click(home));
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 1.5f));
		Host.Step();
	}

	[Fact]
	public void Home_returns_to_main_and_a_yes_to_the_rate_prompt_is_kept()
	{
		MapAndMain();
		Host.Run(0.2f);
		Assert.False(Host.Click(home));

		GoHome();
		// last holds the most recent native prompt; answering YES must save "yes" under the rated
		// key and open the store page.
		MobileNativeDialog dialog = MobileNativeDialog.last;
		Assert.NotNull(dialog);
		dialog.Answer(MNDialogResult.YES);
		Assert.Equal("yes", PlayerPrefs.GetString("RatedkidDoctor"));
		Assert.Equal("https://play.google.com/store/apps/details?id=com.Company.KidsDocter", Application.lastOpenedURL);

		// Rated: it never asks again, even after the 120 s gap.
		Host.Run(125f);
		// Reloading Map rebuilds the home button so GoHome can make a second trip to Main.
		Host.Load("Map");
		GoHome();
		Assert.Null(MobileNativeDialog.last);
	}

	[Fact]
	public void A_no_saves_nothing_and_the_prompt_waits_120_seconds_of_play()
	{
		MapAndMain();
		GoHome();
		MobileNativeDialog.last.Answer(MNDialogResult.NO);
		// NO leaves the key unset, so GetString returns its empty default, and no address is
		// opened.
		Assert.Equal("", PlayerPrefs.GetString("RatedkidDoctor"));
		Assert.Null(Application.lastOpenedURL);

		// An immediate second visit gets no prompt, because less than 120 s of play has passed
		// since the NO.
		Host.Load("Map");
		GoHome();
		Assert.Null(MobileNativeDialog.last);

		// After 120 s of run time the next return to Main asks again.
		Host.Run(120f);
		Host.Load("Map");
		GoHome();
		Assert.NotNull(MobileNativeDialog.last);
	}

	[Fact]
	public void Menu_scenery_runs_on_its_own_clock()
	{
		GameObject button = null, dog = null, heart = null, cloud = null, scroll = null;
		Scene("Main", () =>
		{
			MainCamera();
			dog = Obj("dog");
			// Built by hand with a RectTransform and Image because the animation shows and hides
			// the Image while the dog is hidden and shown.
			button = new GameObject("playanim", typeof(RectTransform), typeof(Image), typeof(PlayButtonAnim));
			button.GetComponent<PlayButtonAnim>().dog = dog;
			heart = Obj("heart");
			cloud = Obj("cloud");
			var spawner = Obj("spawner", typeof(RandomHeart)).GetComponent<RandomHeart>();
			spawner.heart = heart; spawner.cloud = cloud;
			scroll = Obj("scroll", typeof(SpriteRenderer), typeof(ScrollScrit));
		});
		Image image = button.GetComponent<Image>();

		// After one step the dog shows and the image is hidden; at 2.05 s they swap, and one
		// second later the dog is back.
		Host.Step();
		Assert.True(dog.activeSelf);
		Assert.False(image.enabled);
		Host.Run(2.05f);
		Assert.False(dog.activeSelf);
		Assert.True(image.enabled);
		Host.Run(1.0f);
		Assert.True(dog.activeSelf);

		// Copies are made with Instantiate, whose clones take a "(Clone)" suffix; after three more
		// seconds three clouds and one heart are expected.
		Host.Run(3.0f);
		Assert.Equal(3, CountNamed("cloud(Clone)"));
		Assert.Equal(1, CountNamed("heart(Clone)"));

		Renderer r = scroll.GetComponent<Renderer>();
		Assert.Equal("ForeGround", r.sortingLayerName);
		// The texture scrolls at half the game time: after about 6 s of run time the x offset is
		// about 3, compared to three decimals.
		Assert.Equal(Time.time * 0.5f, r.material.mainTextureOffset.x, 3);
	}


	[Fact]
	public void Particles_draw_in_front_and_go_after_three_seconds_or_one_in_fruits()
	{
		GameObject particle = null;
		// In Level1 the particle gets sorting order 6 on the ForeGround layer after its first
		// frame.
		Scene("Level1", () => { MainCamera(); particle = Obj("particle", typeof(SpriteRenderer), typeof(ParticleScript)); });
		Host.Step();
		Assert.Equal(6, particle.GetComponent<Renderer>().sortingOrder);
		Assert.Equal("ForeGround", particle.GetComponent<Renderer>().sortingLayerName);
		// Still alive at 2.9 s and gone by 3.1 s; Unity's overloaded == reports a destroyed object
		// as null even though the C# reference remains.
		Host.Run(2.9f);
		Assert.True(particle != null);
		Host.Run(0.2f);
		Assert.True(particle == null);

		// In the Fruits scene the same script removes the particle within 1.1 s.
		Scene("Fruits", () => { MainCamera(); particle = Obj("particle", typeof(SpriteRenderer), typeof(ParticleScript)); });
		Host.Run(1.1f);
		Assert.True(particle == null);
	}

	[Fact]
	public void The_map_shows_one_interstitial_after_a_level_asked_for_it()
	{
		GameObject loader = null;
		// loader is reassigned on every load of Map, so the second check reads the new scene's
		// loader.
		Host.Register("Map", () => { MainCamera(); loader = Obj("AdmobLoader", typeof(AdmobIntersitialLoader)); Obj("ads", typeof(AddMap)); });
		Host.Load("Map");
		Host.Step();
		Assert.Equal(0, loader.GetComponent<AdmobIntersitialLoader>().interstitialsShown);

		// A level sets this static flag to request an ad; the map shows one and clears the flag,
		// so a request gives at most one show.
		AddMap.flaginterstitial = true;
		Host.Load("Map");
		Host.Step();
		Assert.Equal(1, loader.GetComponent<AdmobIntersitialLoader>().interstitialsShown);
		Assert.False(AddMap.flaginterstitial);
	}

	/// <summary>
	/// The sprites carry names so the tests can tell by sprite.name which one the van shows.
	/// </summary>
	GameObject van;
	Sprite van1 = new Sprite("van1"), van2 = new Sprite("van2");

	/// <summary>
	/// Both vans start with the van2 sprite, the five level-enable buttons exist for the scripts to
	/// find, and the button gets the given script.
	/// </summary>
	GameObject MapWithVan(Vector3 vanAt, System.Type script)
	{
		GameObject button = null;
		Scene("Map", () =>
		{
			MainCamera();
			van = Obj("ambulancie_1", vanAt, typeof(SpriteRenderer));
			var other = Obj("ambulancie_2", typeof(SpriteRenderer));
			van.GetComponent<SpriteRenderer>().sprite = van2;
			other.GetComponent<SpriteRenderer>().sprite = van2;
			foreach (string n in new[] { "1Ena", "2Ena", "4Ena", "5Ena", "MgEna" }) UiButton(n);
			button = UiButton("level", typeof(AudioSource), script);
			var s = button.GetComponent(script);
			foreach (var f in new[] { "amb1", "van1", "van2" })
			{
				// GetField returns null for a field the script lacks, so ?. skips it and one
				// helper serves every van script.
				var field = script.GetField(f);
				// amb1 gets the van object, van1 the first sprite, anything else the second; the
				// object cast gives the nested conditional a single type.
				field?.SetValue(s, f == "amb1" ? van : f == "van1" ? van1 : (object)van2);
			}
		});
		return button;
	}

	/// <summary>
	/// Row fields are script, handler, start, expected stop, x scale (-1 or 1 for facing), sprite,
	/// saved VanPos and level; for example, Level1Change's LevelChange moves the van from (0.82,
	/// -3.28) to (0.3, -3.57), flips it to -1, shows van2, saves 11 and loads Level1.
	/// </summary>
	[Theory]
	[InlineData(typeof(Level1Change), "LevelChange", 0.82f, -3.28f, 0.3f, -3.57f, -1, "van2", 11, "Level1")]
	[InlineData(typeof(VanMove2), "Level1Load", 0.026f, -3.719f, 0.82f, -3.28f, 1, "van1", 2, "Level2")]
	[InlineData(typeof(VanMove3), "LevelChange", 0.82f, -3.28f, 1.05f, -1.58f, -1, "van1", 3, "Level3")]
	[InlineData(typeof(VanMove4), "LevelLoad", 0.25f, -0.05f, -0.57f, -0.69f, 1, "van2", 4, "Level4")]
	[InlineData(typeof(VanMove5), "LevelChange", 0.82f, -3.28f, 0.25f, -0.05f, 1, "van1", 5, "Level5")]
	public void The_van_drives_to_the_level_stop_and_the_level_fades_in(System.Type script, string method, float fromX, float fromY,
		float toX, float toY, float facing, string sprite, int vanPos, string level)
	{
		Host.Register(level, () => MainCamera());
		GameObject button = MapWithVan(new Vector3(fromX, fromY, 0), script);
		var component = button.GetComponent(script);
		// The handler name differs per script, so it is found and invoked by reflection.
		OnClick(button, () => script.GetMethod(method).Invoke(component, null));

		// The first click works and the second is refused, so the button disables itself after one
		// use.
		Assert.True(Host.Click(button));
		Assert.False(Host.Click(button));
		// Unity's Vector3 == compares within a small tolerance, which suits float positions better
		// than exact equality.
		Assert.True(van.transform.position == new Vector3(toX, toY, 0));
		Assert.Equal(facing, van.transform.localScale.x);
		Assert.Equal(sprite, van.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(vanPos, PlayerPrefs.GetInt("VanPos"));
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == level, 2f));
	}

	[Fact]
	public void From_an_unknown_spot_the_van_stays_but_the_level_still_loads()
	{
		// (3, 3) matches no known stop, so the van stays put and VanPos keeps its default 0, yet
		// Level3 still loads.
		Host.Register("Level3", () => MainCamera());
		GameObject button = MapWithVan(new Vector3(3, 3, 0), typeof(VanMove3));
		OnClick(button, button.GetComponent<VanMove3>().LevelChange);
		Host.Click(button);
		Assert.True(van.transform.position == new Vector3(3, 3, 0));
		Assert.Equal(0, PlayerPrefs.GetInt("VanPos"));
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Level3", 2f));
	}

	[Fact]
	public void Coming_down_to_level_three_disables_the_other_level_buttons()
	{
		// Starting from (0.25, -0.05), the level-four stop in the theory rows, the van ends at
		// (0.95, -1.53) instead of the (1.05, -1.58) reached from the level-one stop.
		GameObject button = MapWithVan(new Vector3(0.25f, -0.05f, 0), typeof(VanMove3));
		OnClick(button, button.GetComponent<VanMove3>().LevelChange);
		Host.Click(button);
		Assert.True(van.transform.position == new Vector3(0.95f, -1.53f, 0));
		Assert.False(GameObject.Find("1Ena").GetComponent<Button>().enabled);
		Assert.False(GameObject.Find("MgEna").GetComponent<Button>().enabled);
	}

	[Fact]
	public void VanMove1_drives_to_the_level_two_stop_at_one_unit_a_second()
	{
		GameObject v = null;
		// The target y is -3.28, two units above the start; at one unit a second y reaches about
		// -4.28 after 1 s, checked to one decimal.
		Scene("Map", () => { MainCamera(); v = Obj("van", new Vector3(0.82f, -5.28f, 0), typeof(VanMove1)); });
		Host.Run(1f);
		Assert.Equal(-4.28f, v.transform.position.y, 1);
		// By 2.1 s in total the van has reached the stop and stays there instead of passing it.
		Host.Run(1.1f);
		Assert.True(v.transform.position == new Vector3(0.82f, -3.28f, 0));
	}

	[Fact]
	public void Map_dialogs_close_and_back_buttons_return()
	{
		GameObject dialog = null, bg = null, cross = null, crossP = null, pDialog = null;
		Scene("Map", () =>
		{
			MainCamera();
			// All nine buttons start disabled so the close handler's choices are visible.
			foreach (string n in new[] { "1Ena", "2Ena", "3Ena", "4Ena", "5Ena", "MgEna", "MiniGamesEn1", "MiniGamesEn2", "MiniGamesEn3" })
				UiButton(n).GetComponent<Button>().enabled = false;
			dialog = Obj("dialog"); bg = Obj("bg"); pDialog = Obj("pdialog");
			cross = UiButton("cross", typeof(CrossButtonMap));
			cross.GetComponent<CrossButtonMap>().dialouge = dialog;
			cross.GetComponent<CrossButtonMap>().bg = bg;
			OnClick(cross, cross.GetComponent<CrossButtonMap>().dialougeClose);
			crossP = UiButton("crossp", typeof(CrossButtonPScript));
			crossP.GetComponent<CrossButtonPScript>().dialouge = pDialog;
			OnClick(crossP, crossP.GetComponent<CrossButtonPScript>().CloseP);
		});
		// With mapCount at 2, only MiniGamesEn2 of the three mini-game buttons is expected to be
		// enabled after closing.
		MiniGameDOScritp.mapCount = 2;

		Host.Click(cross);
		foreach (string n in new[] { "1Ena", "2Ena", "3Ena", "4Ena", "5Ena", "MgEna", "MiniGamesEn2" })
			Assert.True(GameObject.Find(n).GetComponent<Button>().enabled, n);
		Assert.False(GameObject.Find("MiniGamesEn1").GetComponent<Button>().enabled);
		Assert.False(GameObject.Find("MiniGamesEn3").GetComponent<Button>().enabled);
		Assert.False(dialog.activeSelf);
		Assert.False(bg.activeSelf);

		Host.Click(crossP);
		Assert.False(pDialog.activeSelf);
	}

	[Fact]
	public void Back_buttons_return_to_the_map_and_the_mini_games()
	{
		Host.Register("Map", () => MainCamera());
		Host.Register("MiniGamesD", () => MainCamera());
		GameObject toMap = null, back = null, quit = null;
		Scene("Level3", () =>
		{
			MainCamera();
			toMap = UiButton("home", typeof(Level3toMap));
			OnClick(toMap, toMap.GetComponent<Level3toMap>().Home);
		});
		Host.Click(toMap);
		// The home button disables itself on click, and Map must load within one second.
		Assert.False(toMap.GetComponent<Button>().enabled);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Map", 1f));

		Scene("Fruits", () =>
		{
			MainCamera();
			back = UiButton("back", typeof(LevelBAckM));
			OnClick(back, back.GetComponent<LevelBAckM>().Back);
			quit = UiButton("quit", typeof(QuitGame));
			OnClick(quit, quit.GetComponent<QuitGame>().GameEnd);
		});
		// Back loads MiniGamesD after one step.
		Host.Click(back);
		Host.Step();
		Assert.Equal("MiniGamesD", Application.loadedLevelName);

		Host.Load("Fruits");
		// A time scale of 0 stands for a paused game; quitting must restore it to 1 and still go
		// to the mini-game scene.
		Time.timeScale = 0;
		Host.Click(quit);
		Host.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("MiniGamesD", Application.loadedLevelName);
	}

	/// <summary>
	/// Filled by MapWithStore's builder and read by the store tests.
	/// </summary>
	GameObject grid, homeBtn, raycaster, banner, scene;
	readonly Dictionary<string, GameObject> storeButtons = new Dictionary<string, GameObject>();
	/// <summary>
	/// MapWithStore adds to locks without clearing it; a test that rebuilds the map clears it first
	/// so only the new locks are checked.
	/// </summary>
	List<GameObject> locks = new List<GameObject>();

	void MapWithStore()
	{
		// Cleared so the builder's entries replace those from an earlier build.
		storeButtons.Clear();
		Scene("Map", () =>
		{
			MainCamera();
			Obj("shopbtnsound", typeof(AudioSource));
			homeBtn = Obj("home");
			raycaster = Obj("canvas", typeof(GraphicRaycaster));
			banner = Obj("banner", typeof(AdGo));
			scene = Obj("scenemanager", typeof(SelectionScene));
			// The scene manager receives these five objects as its lock list.
			for (int i = 0; i < 5; i++) locks.Add(Obj("lock" + i));
			scene.GetComponent<SelectionScene>().LockList = locks;
			var manager = Obj("storemanager", typeof(InappManager));
			manager.GetComponent<InappManager>().scenemanager = scene;
			manager.GetComponent<InappManager>().test = banner;
			var store = Obj("store button", new Vector3(2, 4, 0), typeof(BoxCollider2D), typeof(StoreManager));
			grid = Obj("grid");
			grid.SetActive(false);
			// x starts at -2 and rises per button, placing the six grid buttons at x = -2 to 3,
			// away from the store button at (2, 4).
			int x = -2;
			foreach (string n in new[] { "Get Full Version_button", "Remove Ads_button", "Get All Levels_button", "button_docoration pack", "restore purchases_button", "close_button" })
			{
				var b = Obj(n, new Vector3(x++, 0, 0), typeof(BoxCollider2D), typeof(StoreManager));
				b.transform.parent = grid.transform;
				storeButtons[n] = b;
			}
			// The collection initializer appends the store button to a copy of the grid buttons;
			// it alone gets flaghomebtn false.
			foreach (GameObject b in new List<GameObject>(storeButtons.Values) { store })
			{
				var m = b.GetComponent<StoreManager>();
				m.storegrid = grid; m.storemanager = manager; m.homebtn = homeBtn; m.graphicsRayCaster = raycaster;
				m.flaghomebtn = b == store ? false : true;
			}
			// The grid's own manager follows its opening and closing.
			var gm = grid.AddComponent<StoreManager>();
			gm.storegrid = grid; gm.storemanager = manager; gm.homebtn = homeBtn; gm.graphicsRayCaster = raycaster;
			// Added after the loop so the store button appears in the dictionary for taps without
			// being configured twice.
			storeButtons["store button"] = store;
		});
		// One step lets the store objects run their start-up code before any tap.
		Host.Step();
	}

	[Fact]
	public void The_store_opens_and_closes_and_buying_goes_unpaid()
	{
		MapWithStore();
		Host.Tap(storeButtons["store button"]);
		Assert.True(grid.activeSelf);
		Assert.False(homeBtn.activeSelf);
		Assert.False(raycaster.GetComponent<GraphicRaycaster>().enabled);

		var shownDuringPurchase = new List<bool>();
		// Records whether the native preloader is showing when a purchase starts; exactly one true
		// entry is expected.
		StoreEvents.OnMarketPurchaseStarted += item => shownDuringPurchase.Add(MNP.preloaderShown);
		Host.Tap(storeButtons["Get All Levels_button"]);
		Assert.Equal(new[] { true }, shownDuringPurchase);
		// Once the unpaid buy ends, the preloader is hidden, the grid closes and the home button
		// and raycaster come back.
		Assert.False(MNP.preloaderShown);
		Assert.False(grid.activeSelf);
		Assert.True(homeBtn.activeSelf);
		Assert.True(raycaster.GetComponent<GraphicRaycaster>().enabled);
		Host.Run(0.5f);
		// After half a second no level is unlocked and every lock is still showing.
		Assert.Equal(0, PlayerPrefs.GetInt("kiddoctorLevel"));
		Assert.All(locks, l => Assert.True(l.activeSelf));

		Host.Tap(storeButtons["store button"]);
		Host.Tap(storeButtons["restore purchases_button"]);
		// Restore sends one request and also closes the grid.
		Assert.Equal(1, SoomlaStore.RestoreRequests);
		Assert.False(grid.activeSelf);
	}

	[Fact]
	public void Each_unpaid_buy_button_closes_the_grid_and_unlocks_nothing()
	{
		MapWithStore();
		// Each tap on a grid button closes the grid, so the store is reopened before every one.
		foreach (string n in new[] { "Get Full Version_button", "Remove Ads_button", "button_docoration pack", "close_button" })
		{
			Host.Tap(storeButtons["store button"]);
			Host.Tap(storeButtons[n]);
			Assert.False(grid.activeSelf, n);
		}
		Host.Run(0.5f);
		// Nothing is unlocked: both preferences stay 0 and the banner is still showing.
		Assert.Equal(0, PlayerPrefs.GetInt("NoaddskidDoctor"));
		Assert.Equal(0, PlayerPrefs.GetInt("kidDoctorunlockdecorations"));
		Assert.False(banner.GetComponent<AdGo>().bannerHidden);
	}

	[Fact]
	public void Without_the_store_started_a_buy_fails_and_the_grid_stays_open()
	{
		// Set to the editor platform before the scene is built, the buy fails as the test name
		// describes and the grid stays open.
		Application.platform = RuntimePlatform.WindowsEditor;
		MapWithStore();
		Host.Tap(storeButtons["store button"]);
		Host.Tap(storeButtons["Remove Ads_button"]);
		Assert.True(grid.activeSelf);
	}

	[Fact]
	public void Paid_goods_unlock_what_they_sell()
	{
		MapWithStore();
		// A balance of one for the five-level product, followed by a step, unlocks five levels and
		// hides every lock but leaves ads on.
		StoreInventory.SetBalanceForTest(InappProducts.FIVEMORELEVEL_PRODUCTID, 1);
		Host.Step();
		Assert.Equal(5, PlayerPrefs.GetInt("kiddoctorLevel"));
		Assert.All(locks, l => Assert.False(l.activeSelf));
		Assert.Equal(0, PlayerPrefs.GetInt("NoaddskidDoctor"));

		// Remove-ads sets its flag and hides the banner, but not the decorations.
		StoreInventory.SetBalanceForTest(InappProducts.REMOVEADD_PRODUCTID, 1);
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("NoaddskidDoctor"));
		Assert.True(banner.GetComponent<AdGo>().bannerHidden);
		Assert.Equal(0, PlayerPrefs.GetInt("kidDoctorunlockdecorations"));

		// The decorations pack sets only its own flag.
		StoreInventory.SetBalanceForTest(InappProducts.DECORATIONS_PACK_ID, 1);
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("kidDoctorunlockdecorations"));
	}

	[Fact]
	public void The_full_version_unlocks_all_three_and_the_map_keeps_levels_unlocked()
	{
		MapWithStore();
		// The full version sets all three flags and hides the banner in one step.
		StoreInventory.SetBalanceForTest(InappProducts.FULLVERSION_PRODUCTID, 1);
		Host.Step();
		Assert.Equal(5, PlayerPrefs.GetInt("kiddoctorLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("NoaddskidDoctor"));
		Assert.Equal(1, PlayerPrefs.GetInt("kidDoctorunlockdecorations"));
		Assert.True(banner.GetComponent<AdGo>().bannerHidden);

		// Saved: the next map starts with the locks hidden, though nothing more is bought.
		StoreInventory.SetBalanceForTest(InappProducts.FULLVERSION_PRODUCTID, 0);
		// Cleared so the rebuilt map's five new locks are the only ones checked.
		locks.Clear();
		MapWithStore();
		Assert.All(locks, l => Assert.False(l.activeSelf));
	}

	[Fact]
	public void The_store_button_shrinks_while_pressed()
	{
		GameObject show = null;
		Scene("Map", () => { MainCamera(); show = Obj("show", typeof(BoxCollider2D), typeof(ShowStoreDialogue)); });
		// Pressing shrinks the button to 0.8 on x and releasing restores it to 1.
		Host.Press(show.transform.position);
		Assert.Equal(0.8f, show.transform.localScale.x);
		Host.Release(show.transform.position);
		Assert.Equal(1f, show.transform.localScale.x);
	}
}
