// The scenes of the game, built in code from the game's classes and wired as the inspector would. Objects are
// created in the order in which their Starts read one another.
using System.Collections.Generic;
using System.Linq;
using ScoreServer;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Build takes a scene name and fills that scene: the main camera first, then the objects of the
/// matching case, so an unknown name leaves only the camera. The helpers at the bottom each create
/// one GameObject per component, optionally under a parent, and set the fields the game's classes
/// read. Gameplay and Shop share the upgrade tables and GameManager that Game builds. Static fields
/// outlive scene loads: DebugMode comes from the command line, Costs prices each upgrade level, and
/// _scoreServer is started by the first Highscore scene and reused after that.
/// </summary>
public static class Scenes
{
	public static bool DebugMode;

	/// <summary>
	/// Price of each upgrade level by index, with level 0 free. Upgrades and the engines table
	/// index it by position, so a table with more than four values would throw
	/// IndexOutOfRangeException.
	/// </summary>
	private static readonly int[] Costs = { 0, 100, 500, 2000 };
	/// <summary>
	/// Static, so one listener and its scores serve every visit to the Highscore scene during the
	/// run.
	/// </summary>
	private static HighscoreServer _scoreServer;

	public static void Build(string name)
	{
		Camera camera = Add<Camera>("Main Camera");
		// 0.5625 is 9/16, a portrait screen. The z of -10 keeps the camera in front of the planets
		// at z 0, and PlayerController later moves only its x and y.
		camera.aspect = 0.5625f;
		camera.transform.position = new Vector3(0f, 0f, -10f);
		switch (name)
		{
			case "Logo":
				Add<InitializeGamePrefs>("InitializeGamePrefs");
				Add<LogoController>("LogoController").PlayTime = 1f;
				break;
			case "Menu":
				BuildMenu();
				break;
			case "LoadingScreen":
				Label("Loading", "Loading...", null);
				break;
			case "Gameplay":
				camera.gameObject.AddComponent<CameraSizeController>();
				BuildGameplay();
				break;
			case "Shop":
				BuildShop();
				break;
			case "Archive":
				BuildArchive();
				break;
			case "Highscore":
				BuildHighscore();
				break;
			case "About":
				Typer("Fly from planet to planet before the energy runs out.");
				HyperlinkController hyperlink = Add<HyperlinkController>("HyperlinkController");
				Button("Website", () => hyperlink.OpenWebsite("http://example.com"), null);
				// Menu(null) gives a MenuController without a SocialController; only the Menu and
				// Gameplay scenes give one.
				Button("Menu", Menu(null).GoToMenu, null);
				break;
			case "Tutorial":
				Typer("Tap to leave an orbit. Reach the next one in time.");
				MenuController menu = Menu(null);
				Button("Play", menu.GoToGameplayWithoutLoading, null);
				Button("Menu", menu.GoToMenu, null);
				break;
		}
	}

	private static void BuildMenu()
	{
		// MusicManager comes first. Its Awake destroys this copy when one kept from an earlier
		// scene already exists.
		Add<MusicManager>("MusicManager");
		// The SocialController must be set here, because the Achievements and Leaderboard buttons
		// below read menu.SocialController when their delegates are created, not when they are
		// clicked.
		MenuController menu = Menu(Social(Add<GraviusData>("GraviusData")));
		Add<GuiTextureFormatter>("Background");
		Button("Play", menu.GoToGameplay, null);
		Button("Tutorial", menu.GoToTutorial, null);
		Button("Shop", menu.GoToShop, null);
		Button("Archive", menu.GoToArchive, null);
		Button("Highscore", menu.GoToHighscore, null);
		Button("About", menu.GoToAbout, null);
		Button("Achievements", menu.SocialController.ShowAcheivementUI, null);
		Button("Leaderboard", menu.SocialController.ShowLeaderboardUI, null);
		if (DebugMode)
		{
			Add<DebugSelvovan>("DebugSelvovan");
		}
	}

	private static void BuildGameplay()
	{
		// One GraviusData goes to the SocialController, the GameManager and the shop, so all three
		// share the same data.
		GraviusData graviusData = Add<GraviusData>("GraviusData");
		GameManager gameManager = Game(graviusData, Social(graviusData));
		gameManager.ScorePopup = Add<ScorePopup>("ScorePopup");
		// The points label hangs under the popup's object and starts hidden; ScorePopup shows it
		// for each score.
		gameManager.ScorePopup.Text = Label("Points", string.Empty, gameManager.ScorePopup.gameObject);
		gameManager.ScorePopup.Text.gameObject.SetActive(false);
		ArchiveManager archiveManager = Add<ArchiveManager>("ArchiveManager");
		ArtefactGenerator artefactGenerator = Add<ArtefactGenerator>("ArtefactGenerator");
		// With no panel, Catalogue makes inactive, parentless artefacts for the generator.
		artefactGenerator.ArtefactsList = Catalogue(archiveManager, null).ToList();
		ArtefactPointer artefactPointer = Add<ArtefactPointer>("ArtefactPointer");
		// The pointer stays inactive as a template: PlayerController instantiates a copy for each
		// planet it marks with an artefact.
		artefactPointer.gameObject.SetActive(false);
		artefactPointer.Radius = 5f;
		artefactPointer.Image = Add<SpriteRenderer>("Image", artefactPointer.gameObject).gameObject;
		AdsController adsController = Add<AdsController>("AdsController");
		Add<GameplayExit>("GameplayExit");
		MenuController menu = Menu(gameManager.SocialController);

		GameObject hud = new GameObject("Hud");
		HUDController hudController = hud.AddComponent<HUDController>();
		hudController.ScoreValueText = Label("Score", "0", hud);
		hudController.HighscoreValueText = Label("Highscore", "0", hud);
		hudController.Energy = Add<GUIText>("Energy", hud);
		EnergyControl energyControl = hud.AddComponent<EnergyControl>();
		energyControl.Slider = Add<Slider>("EnergyBar", hud);
		energyControl.Fill = Add<Image>("Fill", energyControl.Slider.gameObject);

		GameObject gameOver = new GameObject("GameOver");
		GameOverController gameOverController = Add<GameOverController>("GameOverController");
		gameOverController.GameplayHud = hud;
		gameOverController.GameOverScreen = gameOver;
		// Score and Highscore also name the HUD's labels, so a name alone does not tell which
		// label a show line came from.
		gameOverController.ScoreValueText = Label("Score", string.Empty, gameOver);
		gameOverController.HighscoreValueText = Label("Highscore", string.Empty, gameOver);
		gameOverController.CurrentCreditsText = Label("Credits", string.Empty, gameOver);
		Button("Retry", menu.GoToGameplayWithoutLoading, gameOver);
		Button("Menu", menu.GoToMenu, gameOver);

		// The ship starts inside the first orbit at its right edge; its first tangent points at the second planet.
		PlanetController[] planets =
		{
			Planet(PlanetClassEnum.D, 0f, 0f),
			Planet(PlanetClassEnum.K, 2.4f, 8f),
			Planet(PlanetClassEnum.M, -5f, 12f),
			Planet(PlanetClassEnum.D, 6f, 16f),
			Planet(PlanetClassEnum.K, -2f, 22f)
		};
		// The ship's collider of 0.25 sits 2.4 from the first planet's centre. That is 1.15 clear
		// of the planet's collider of 1 (2.4 − 1.25) and inside its orbit's 2.5.
		GameObject ship = new GameObject("Ship");
		ship.tag = "Player";
		ship.transform.position = new Vector3(2.4f, 0f, 0f);
		ship.AddComponent<CircleCollider2D>().radius = 0.25f;
		// Start runs before the component's first Update, not here, so the fields set below are in
		// place when it reads GameManager.Shop.
		PlayerController player = ship.AddComponent<PlayerController>();
		player.PlayerData = ship.AddComponent<PlayerData>();
		player.GameManager = gameManager;
		player.GameOverController = gameOverController;
		player.ArchiveManager = archiveManager;
		player.AdsController = adsController;
		player.ArtefactGenerator = artefactGenerator;
		player.ArtefactPointer = artefactPointer;
		player.Planets = planets;
	}

	private static void BuildShop()
	{
		GraviusData graviusData = Add<GraviusData>("GraviusData");
		ShopManager shop = Game(graviusData, Social(graviusData)).Shop;
		ShopController shopController = Add<ShopController>("ShopController");
		shopController.Shop = shop;
		shopController.CurrentCredits = Label("Credits", string.Empty, null);
		shopController.UpgradeTitle = Label("Title", string.Empty, null);
		shopController.UpgradeDescription = Label("Description", string.Empty, null);
		shopController.UpgradeSummary = Label("Summary", string.Empty, null);
		shopController.UpgradeCurrentValue = Label("Current", string.Empty, null);
		shopController.UpgradeNextValue = Label("Next", string.Empty, null);
		shopController.UpgradePrice = Label("Price", string.Empty, null);
		shopController.LevelBar = Add<LevelBarController>("LevelBar");
		shopController.LevelBar.Images = Enumerable.Range(1, 3).Select(x => Add<Image>("Level" + x, shopController.LevelBar.gameObject)).ToArray();
		shopController.BuyButton = Add<Button>("Buy");
		Button("Energy", shopController.SelectEnergyUpgrade, null);
		Button("Radar", shopController.SelectArtefactRadarUpgrade, null);
		Button("Engines", shopController.SelectGravitationalEnginesUpgrade, null);
		Button("Stabilizers", shopController.SelectGravitationalStabilizersUpgrade, null);
		Button("Extractor", shopController.SelectCebulliumExtractorUpgrade, null);
		Button("Menu", Menu(null).GoToMenu, null);
	}

	private static void BuildArchive()
	{
		ArchiveManager archiveManager = Add<ArchiveManager>("ArchiveManager");
		archiveManager.ArtefactListPanel = new GameObject("ArtefactList");
		// With a panel, Catalogue makes active entries under ArtefactList, and these become the
		// archive list.
		archiveManager.ArtefactList = Catalogue(archiveManager, archiveManager.ArtefactListPanel).ToList();
		foreach (ArchiveObject archiveObject in archiveManager.ArtefactList)
		{
			// The Id is read into a local while wiring, so each button calls ShowArtefact with its
			// own entry's Id, 1 to 3.
			int id = archiveObject.Artefact.Id;
			archiveObject.Button.onClick.AddListener(() => archiveManager.ShowArtefact(id));
		}
		archiveManager.Viewer = Add<ArchiveObjectViewer>("Viewer");
		archiveManager.Viewer.Title = Label("Title", string.Empty, archiveManager.Viewer.gameObject);
		archiveManager.Viewer.Description = Label("Description", string.Empty, archiveManager.Viewer.gameObject);
		archiveManager.Viewer.Image = Add<Image>("Image", archiveManager.Viewer.gameObject);
		Button("Back", archiveManager.ShowArtefactList, archiveManager.Viewer.gameObject);
		ArtefactViewer artefactViewer = Add<ArtefactViewer>("ArtefactViewer");
		artefactViewer.ArchiveManager = archiveManager;
		// A second Catalogue call gives ArtefactViewer its own inactive set, made of objects
		// separate from the list entries.
		artefactViewer.Artefacts = Catalogue(archiveManager, null);
		Button("Menu", Menu(null).GoToMenu, null);
	}

	private static void BuildHighscore()
	{
		if (_scoreServer == null)
		{
			_scoreServer = new HighscoreServer("YOUR_SECRET_KEY");
			// Start launches the listener and its background thread; creating the server alone
			// accepts no requests.
			_scoreServer.Start();
		}
		LeaderboardController leaderboard = Add<LeaderboardController>("LeaderboardController");
		// Five rows match the at most five top scores that display.aspx returns; the Player row
		// takes the last row, the asking player's.
		leaderboard.PositionList = Enumerable.Range(1, 5).Select(x => Row("Row" + x)).ToArray();
		leaderboard.PlayerPosition = Row("Player");
		leaderboard.InfoText = Label("Info", "Loading...", null);
		HSController hsController = Add<HSController>("HSController");
		hsController.LeaderboardController = leaderboard;
		hsController.addScoreAspxURL = _scoreServer.Url + "addscore.aspx?";
		hsController.highscoreAspxURL = _scoreServer.Url + "display.aspx?";
		Button("Menu", Menu(null).GoToMenu, null);
	}

	/// <summary>
	/// Every call makes a new GameObject, so names may repeat. The parent is set before the
	/// component is added.
	/// </summary>
	private static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		if (parent != null)
		{
			gameObject.transform.parent = parent.transform;
		}
		return gameObject.AddComponent<T>();
	}

	private static Text Label(string name, string text, GameObject parent)
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	private static void Button(string name, UnityAction action, GameObject parent)
	{
		// Each new button is interactable and has this one listener; Program's click finds it by
		// its object's name.
		Add<Button>(name, parent).onClick.AddListener(action);
	}

	private static MenuController Menu(SocialController socialController)
	{
		MenuController menu = Add<MenuController>("MenuController");
		menu.SocialController = socialController;
		return menu;
	}

	private static SocialController Social(GraviusData graviusData)
	{
		SocialController socialController = Add<SocialController>("SocialController");
		socialController.GraviusData = graviusData;
		return socialController;
	}

	/// <summary>
	/// The game's data objects, the upgrade tables (four levels each, level 0 free) and the GameManager, as the
	/// Gameplay and Shop scenes share them.
	/// </summary>
	private static GameManager Game(GraviusData graviusData, SocialController socialController)
	{
		ShopManager shop = Add<ShopManager>("ShopManager");
		shop.EnergyTitle = "ENERGY";
		shop.EnergyDescription = "Energy for the flights between planets.";
		shop.EnergySummary = "MAX ENERGY";
		shop.ArtefactRadarTitle = "ARTEFACT RADAR";
		shop.ArtefactRadarDescription = "Finds artefacts on the planets.";
		shop.ArtefactRadarSummary = "DETECTION";
		shop.GravitationalEnginesTitle = "GRAVITATIONAL ENGINES";
		shop.GravitationalEnginesDescription = "Speed between planets.";
		shop.GravitationalEnginesSummary = "SPEED";
		shop.GravitationalStabilizersTitle = "GRAVITATIONAL STABILIZERS";
		shop.GravitationalStabilizersDescription = "Slows the fall of an orbit.";
		shop.GravitationalStabilizersSummary = "DECAY";
		shop.CebulliumExtractorTitle = "CEBULLIUM EXTRACTOR";
		shop.CebulliumExtractorDescription = "Credits for every point.";
		shop.CebulliumExtractorSummary = "CREDITS PER POINT";
		// Energy is the maximum per level. With EnergyPerSecond at 1, a full tank of 10 at level 0
		// lasts 10 s of flight, plus 5 for each new planet visited.
		shop.Energy = Upgrades(10f, 15f, 20f, 30f);
		// Radar is the chance per frame, while no planet holds an artefact, that PlayerController
		// marks one. At 60 frames a second, 0.0005 gives about 0.03 per second.
		shop.ArtefactRadar = Upgrades(0.0005f, 0.001f, 0.005f, 0.02f);
		// Engine speeds are whole numbers, so this table is built as ShopEntryInt here rather than
		// by Upgrades; level 2 gives 6 units a second at a cost of 500.
		shop.GravitationalEngines = new[] { 4, 5, 6, 8 }.Select((x, i) => new ShopEntryInt { Level = i, Value = x, Cost = Costs[i] }).ToList();
		// Stabilizers set how fast the orbit shrinks per second. At 0.5, a radius of 2.4 reaches
		// 1.25, where the ship's and planet's colliders meet, in 2.3 s; at 0.1 it takes 11.5 s.
		shop.GravitationalStabilizers = Upgrades(0.5f, 0.35f, 0.2f, 0.1f);
		shop.CebulliumExtractor = Upgrades(1f, 1.5f, 2f, 3f);
		GameManager gameManager = Add<GameManager>("GameManager");
		gameManager.Shop = shop;
		// The chained assignments give the manager and the shop the same GraviusData and
		// SocialController, and the next line links them to each other.
		gameManager.GraviusData = shop.GraviusData = graviusData;
		gameManager.SocialController = shop.SocialController = socialController;
		shop.GameManager = gameManager;
		return gameManager;
	}

	private static List<ShopEntryFloat> Upgrades(params float[] values)
	{
		// Value i of the call becomes level i at Costs[i]: Upgrades(10, 15, 20, 30) makes level 1
		// worth 15 at a cost of 100.
		return values.Select((x, i) => new ShopEntryFloat { Level = i, Value = x, Cost = Costs[i] }).ToList();
	}

	/// <summary>
	/// The three artefacts, one ArchiveObject each: inactive prefabs without a parent, else entries of the list panel.
	/// </summary>
	private static ArchiveObject[] Catalogue(ArchiveManager archiveManager, GameObject panel)
	{
		string[] titles = { "Star Chart", "Crystal Bell", "Iron Seed" };
		ArchiveObject[] catalogue = new ArchiveObject[titles.Length];
		for (int i = 0; i < titles.Length; i++)
		{
			// Entries are named Artefact1 to Artefact3, so Program's click can pick each one by
			// name.
			GameObject item = new GameObject("Artefact" + (i + 1));
			item.SetActive(panel != null);
			item.transform.parent = panel == null ? null : panel.transform;
			catalogue[i] = item.AddComponent<ArchiveObject>();
			catalogue[i].Artefact = new Artefact { Id = i + 1, Title = titles[i], Description = "Found on a far planet.", Image = new Sprite() };
			catalogue[i].ArchiveManager = archiveManager;
			catalogue[i].Button = item.AddComponent<Button>();
			catalogue[i].Label = Label("Label", string.Empty, item);
		}
		return catalogue;
	}

	private static PlanetController Planet(PlanetClassEnum planetClass, float x, float y)
	{
		// The planet's own object carries a SpriteRenderer, the PlanetController and a collider of
		// radius 1 for the body; the child Orbit's collider of 2.5 marks the orbit.
		PlanetController planet = Add<SpriteRenderer>("Planet").gameObject.AddComponent<PlanetController>();
		planet.transform.position = new Vector3(x, y, 0f);
		planet.gameObject.AddComponent<CircleCollider2D>().radius = 1f;
		planet.PlanetClass = planetClass;
		planet.ExtraEnergyForVisiting = 5f;
		planet.VisitedColor = new Color(0.5f, 0.5f, 0.5f);
		planet.ArtefactColor = new Color(1f, 0.8f, 0f);
		planet.Name = Add<TextMesh>("Name", planet.gameObject);
		planet.Orbit = Add<OrbitController>("Orbit", planet.gameObject).gameObject;
		planet.Orbit.transform.position = planet.transform.position;
		planet.Orbit.AddComponent<SpriteRenderer>();
		planet.Orbit.AddComponent<CircleCollider2D>().radius = 2.5f;
		planet.Orbit.GetComponent<OrbitController>().Planet = planet;
		return planet;
	}

	private static Position Row(string name)
	{
		Position position = Add<Position>(name);
		position.PositionText = Label(name, string.Empty, position.gameObject);
		position.NameText = Label(name, string.Empty, position.gameObject);
		position.ScoreText = Label(name, string.Empty, position.gameObject);
		position.IsPlayerScoreColor = new Color(1f, 0.8f, 0f);
		position.NormalScoreColor = Color.white;
		position.gameObject.SetActive(false);
		return position;
	}

	private static void Typer(string message)
	{
		GameObject text = new GameObject("Text");
		// The object stays inactive while its components are added and the message and speed are
		// set, and it is activated last, so the new components find these values already in place
		// when the object becomes active.
		text.SetActive(false);
		text.AddComponent<GUIText>();
		text.AddComponent<GuiTextFormatter>();
		AutoType autoType = text.AddComponent<AutoType>();
		autoType.message = message;
		autoType.TypingSpeed = 0.05f;
		text.SetActive(true);
	}
}
