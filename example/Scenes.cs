// The engine's part for the three scenes: each is built in code with the objects that the scripts
// look up by name and the fields that they need. Art, clips and meshes are blank placeholders.
using System.Linq;
using UnityEngine;

/// <summary>
/// Engine.Load runs each builder with component waking held back, so every Awake and OnEnable of
/// the scene runs only after the builder ends, and the fields set here after AddComponent are in
/// place before Awake reads them.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The keys are the level numbers that Application.LoadLevel passes on to Engine.LoadLevel: 0
	/// the title, 1 the car selection, 2 the race.
	/// </summary>
	public static void Register() {
		Engine.scenes[0] = Title;
		Engine.scenes[1] = Selection;
		Engine.scenes[2] = Race;
	}

	/// <summary>
	/// x, y and z are a local position added to the parent's position, or the world position when
	/// parent is null. The object joins Engine.objects at once, so GameObject.Find sees it while it
	/// is active.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Clears only this object's own flag, and its children count as inactive through
	/// activeInHierarchy. Inside a builder SetActive returns before waking anything, so the
	/// components below stay unawoken until the object is shown.
	/// </summary>
	static GameObject Hidden(GameObject go) {
		go.active = false;
		return go;
	}

	static T Add<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

	/// <summary>
	/// Every box is 20 high. Two boxes touch when, on each axis, the gap between their centres is
	/// under half the sum of their sizes. Example: a player and an enemy, both 10 wide, overlap in
	/// x while their centres are less than 10 apart.
	/// </summary>
	static void Box(GameObject go, float width, float length, bool isTrigger) {
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(width, 20, length);
		box.isTrigger = isTrigger;
	}

	static GameObject Music(string name) {
		GameObject go = Make(name);
		go.AddComponent<AudioSource>();
		return go;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// TopUI gets top1 to top5 in labels, with top1 at index 0, and a separate lastLabel, all
	/// children of the panel.
	/// </summary>
	static void RankList(GameObject panel) {
		TopUI top = panel.AddComponent<TopUI>();
		top.labels = new UILabel[5];
		for (int i = 0; i < 5; i++) top.labels[i] = Add<UILabel>("top" + (i + 1), panel.transform);
		top.lastLabel = Add<UILabel>("lastLabel", panel.transform);
	}

	/// <summary>
	/// The exit and score panels start hidden, the score panel at 480 along x. The three roads lie
	/// 150 apart along z, at 0, 150 and 300.
	/// </summary>
	static void Title() {
		StartUI ui = Make("StartUI").AddComponent<StartUI>();
		ui.welcomePanel = Make("welcomePanel", ui.transform);
		ui.exitPanel = Hidden(Make("exitPanel", ui.transform));
		ui.scorePanel = Hidden(Make("scorePanel", ui.transform, 480));
		RankList(ui.scorePanel);

		Main_RoadManager road = Make("Main_RoadManager").AddComponent<Main_RoadManager>();
		road.M_Road_1 = Make("Road1", null, 0, 0, 300);
		road.M_Road_2 = Make("Road2", null, 0, 0, 150);
		road.M_Road_3 = Make("Road3", null, 0, 0, 0);

		Music("Main_music").AddComponent<Main_music>().Main_bg = Clip("Main_bg");

		Make("AdunionEntry").AddComponent<AdunionEntry>();
	}

	/// <summary>
	/// Lock1 to Lock8 and Name1 to Name8 fill locks and names from index 0. Car1 to Car8 are
	/// children of CarShower.
	/// </summary>
	static void Selection() {
		SelectCarUI ui = Make("SelectCarUI").AddComponent<SelectCarUI>();
		Transform t = ui.transform;
		ui.ACC_label = Add<UISlicedSprite>("ACC", t);
		ui.SPD_label = Add<UISlicedSprite>("SPD", t);
		ui.LIFE_label = Add<UISlicedSprite>("LIFE", t);
		ui.CTRL_label = Add<UISlicedSprite>("CTRL", t);
		ui.CoinNum_label = Add<UILabel>("CoinNum", t);
		ui.Price_label = Add<UILabel>("Price", t);
		// Each button is a child of SelectCarUI and targets it, so Click("SelectCarUI",
		// "onBuyClick") goes through only while Buy_Button is active.
		ui.Buy_Button = Button("Buy_Button", ui.gameObject, "onBuyClick");
		ui.Play_Button = Button("Play_Button", ui.gameObject, "onPlayClick");
		ui.locks = new GameObject[8];
		ui.names = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			ui.locks[i] = Make("Lock" + (i + 1), t);
			ui.names[i] = Make("Name" + (i + 1), t);
		}

		GameObject shower = Make("CarShower");
		for (int i = 1; i <= 8; i++) Make("Car" + i, shower.transform);
		shower.AddComponent<CarShower>();

		Music("SelectedMusic").AddComponent<SelectedMusic>().Sele_bg = Clip("Sele_bg");
		Make("AdunionEntry").AddComponent<AdunionEntry>();
	}

	// A click reaches an active object; a message that a button of the scene sends goes only while that
	// button is shown, as on the screen.
	public static bool Click(string target, string message) {
		// Find sees only active objects, so an absent or hidden target makes the click fail.
		GameObject go = GameObject.Find(target);
		// Collects every button in the scene that aims at that object with that message. Objects
		// kept out by Engine.Prefab are not searched.
		var buttons = Engine.objects.Select(o => o.GetComponent<UIButtonMessage>()).Where(b => b && b.target == go && b.functionName == message).ToList();
		// A message that no button sends always goes through. Otherwise at least one matching
		// button must be active. Example: if the only matching button sits under a hidden panel,
		// Click returns false and sends nothing.
		if (!go || (buttons.Count > 0 && !buttons.Any(b => b.gameObject.activeInHierarchy))) return false;
		go.SendMessage(message);
		return true;
	}

	static GameObject Button(string name, GameObject target, string functionName) {
		UIButtonMessage button = Add<UIButtonMessage>(name, target.transform);
		button.target = target;
		button.functionName = functionName;
		return button.gameObject;
	}

	/// <summary>
	/// The HUD panel starts hidden, so its widgets wake only when it is shown. The rank list sits
	/// at 480 along x, like the title's score panel.
	/// </summary>
	static void Race() {
		// First, so that its Start hides its panels before the countdown begins.
		MainGameUI ui = Make("MainGameUI").AddComponent<MainGameUI>();
		Transform t = ui.transform;
		ui.mainGamePanel = Hidden(Make("mainGamePanel", t));
		Transform hud = ui.mainGamePanel.transform;
		ui.pausePanel = Make("pausePanel", t);
		ui.rankListPanel = Make("rankListPanel", t, 480);
		RankList(ui.rankListPanel);

		ui.gameOverPanel = Make("gameOverPanel", t);
		GameOverUI over = ui.gameOverPanel.AddComponent<GameOverUI>();
		over.score_label = Add<UILabel>("over_score", ui.gameOverPanel.transform);
		over.hScore_label = Add<UILabel>("over_highScore", ui.gameOverPanel.transform);
		over.dis_label = Add<UILabel>("over_distance", ui.gameOverPanel.transform);
		over.time_label = Add<UILabel>("over_time", ui.gameOverPanel.transform);
		over.coin_label = Add<UILabel>("over_coins", ui.gameOverPanel.transform);

		ui.readyPanel = Make("readyPanel", t);
		ReadyUI ready = ui.readyPanel.AddComponent<ReadyUI>();
		ready.label1 = Make("label1", ui.readyPanel.transform);
		ready.label2 = Make("label2", ui.readyPanel.transform);
		ready.label3 = Make("label3", ui.readyPanel.transform);
		ready.labelGO = Make("labelGO", ui.readyPanel.transform);

		ui.left_Fill = Add<UIFilledSprite>("left_Fill", hud);
		ui.right_Fill = Add<UIFilledSprite>("right_Fill", hud);
		ui.life_Fill = Add<UIFilledSprite>("life_Fill", hud);
		ui.score_label = Add<UILabel>("score", hud);
		ui.time_label = Add<UILabel>("time", hud);
		ui.coin_label = Add<UILabel>("coins", hud);
		ui.speed_label = Add<UILabel>("speed", hud);
		ui.hurtScreen = Make("hurtScreen", hud);
		ui.itemIcon1 = Make("itemIcon1", hud);
		ui.itemIcon2 = Make("itemIcon2", hud);
		ui.itemIcon3 = Make("itemIcon3", hud);
		ui.touchTips = Make("touchTips", hud);
		GameObject sound = Make("Music_Button", t);
		Make("Background", sound.transform);
		Hidden(Make("SlicedSprite", sound.transform));

		// The player's box is solid and 10 by 30. Enemies, coins and items have trigger boxes, so
		// Engine reports each contact to the scripts on both objects.
		GameObject player = Make("Player");
		player.tag = Constant.Player;
		Box(player, 10, 30, false);
		player.AddComponent<Controller>();
		player.AddComponent<Player>();
		Car_Manager wheels = player.AddComponent<Car_Manager>();
		wheels._L1 = Make("L1", player.transform, -5, 0, 10);
		wheels._L2 = Make("L2", player.transform, -5, 0, -10);
		wheels._R1 = Make("R1", player.transform, 5, 0, 10);
		wheels._R2 = Make("R2", player.transform, 5, 0, -10);
		// Each car model gets a Renderer, since Player reads and swaps the selected car's material
		// shader.
		for (int i = 1; i <= 8; i++) Make("Car" + i, player.transform).AddComponent<Renderer>();
		GameObject flame = Make("AccFrame", player.transform, 0, 0, -20);
		flame.AddComponent<Renderer>();
		flame.AddComponent<AccFrame>();

		for (int i = 1; i <= 6; i++) {
			GameObject enemy = Make("Enemy" + i);
			enemy.AddComponent<EnemyAI>().ID = i;
			enemy.AddComponent<Move>();
			Box(enemy, 10, 30, true);
			Make("AI1", enemy.transform);
			Make("AI2", enemy.transform);
		}

		// Prefab keeps the coin sprite out of the scene, so it is neither found nor updated.
		// Instantiate of the GUITexture that a coin holds returns the clone's own GUITexture.
		GameObject sprite = Engine.Prefab(Make("coinSprite"));
		GUITexture gold = sprite.AddComponent<GUITexture>();
		sprite.AddComponent<GoldSprite>();
		// Trigger ids run from 0 to 5, while the names run from coin1 to coin6.
		for (int i = 0; i < 6; i++) {
			GameObject coin = Make("coin" + (i + 1));
			CoinTrigger trigger = coin.AddComponent<CoinTrigger>();
			trigger.id = i;
			trigger.coinSprite = gold;
			Box(coin, 10, 10, true);
		}
		Make("CoinInit").AddComponent<CoinInit>();
		Make("EnemyManager").AddComponent<EnemyManager>();

		ItemManager items = Make("ItemManager").AddComponent<ItemManager>();
		items.Jiasu = Item<InvincibleTrigger>("Jiasu");
		items.Xitie = Item<MegnetTrigger>("Xitie");
		items.Yinshen = Item<InvisibleTrigger>("Yinshen");
		Make("jiasu");
		Make("xitie");
		Make("yinshen");

		// These clips must be set before SoundsManager's Awake, which runs after the builder and
		// copies them into its sources. A clip set later would not reach them.
		SoundsManager sounds = Make("SoundsManager").AddComponent<SoundsManager>();
		sounds.Run_sound = Clip("Run_sound");
		sounds.Acc_sound = Clip("Acc_sound");
		sounds.Coin_sound = Clip("Coin_sound");
		sounds.Ready_sound = Clip("Ready_sound");

		GameObject debug = Make("Debug");
		debug.AddComponent<GUIText>();
		debug.AddComponent<Console>();
	}

	/// <summary>
	/// The item is kept out of the scene as a prefab. Each clone gets its own trigger box, T and
	/// ItemInit.
	/// </summary>
	static GameObject Item<T>(string name) where T : Component, new() {
		GameObject item = Engine.Prefab(Make(name));
		Box(item, 10, 10, true);
		item.AddComponent<T>();
		item.AddComponent<ItemInit>();
		return item;
	}
}
