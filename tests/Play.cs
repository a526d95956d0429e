using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start program does: its scene builders, frames, input and clicks.
/// </summary>
static class Play {
	static readonly FieldInfo localData = typeof(GameConfig).GetField("localData", BindingFlags.NonPublic | BindingFlags.Static);
	static readonly string[] firstData = (string[])((string[])localData.GetValue(null)).Clone();
	static StringWriter output;

	public static string Printed => output.ToString();

	// A first run: empty PlayerPrefs.
	public static void Load(int scene, int car = 1, bool android = false) {
		PlayerPrefs.Open(null);
		Restart(scene, car, android);
	}

	// A new run of the program: PlayerPrefs stay, and what a run leaves in static fields (the car table, the race's
	// unsaved coins, keys and tilt, a quit) starts fresh. The title loads the car data, then the scene's first frame runs.
	public static void Restart(int scene, int car = 1, bool android = false) {
		localData.SetValue(null, firstData.Clone());
		Player.coins = 0;
		UnityEngine.Random.seed = 1;
		foreach (KeyCode key in Enum.GetValues<KeyCode>()) Input.SetKey(key, false);
		Input.acceleration = new Vector3(0, 0, 0);
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
		Application.hasQuit = false;
		SoundsManager.isSoundPlay = true;
		output = new StringWriter();
		System.Console.SetOut(output);
		Scenes.Register();
		Application.LoadLevel(0);
		CarShower.selecetIndex = car;
		if (scene != 0) Application.LoadLevel(scene);
		Engine.Step();
	}

	// The race after its countdown; the traffic is parked far ahead unless a test places it.
	public static void Race(int car = 1, bool android = false) {
		Load(2, car, android);
		Frames(240);
		Assert.Equal(Constant.State_Normal, Player.gameState);
		for (int i = 1; i <= 6; i++) Get("Enemy" + i).transform.position = new Vector3(0, 0, 100000);
	}

	public static void Frames(int n) {
		for (int i = 0; i < n; i++) Engine.Step();
	}

	public static void Click(string target, string message) => Assert.True(Scenes.Click(target, message));

	public static void Press(KeyCode key) {
		Input.SetKey(key, true);
		Engine.Step();
		Input.SetKey(key, false);
	}

	public static GameObject Get(string name) => Engine.objects.First(o => o.name == name);
	public static bool Shown(string name) => Get(name).activeInHierarchy;
	public static string Text(string name) => Get(name).GetComponent<UILabel>().text;
	public static Vector3 At(string name) => Get(name).transform.position;
	public static int Count(string line) => Printed.Split('\n').Count(l => l.TrimEnd() == line);

	// Puts an object ahead of the player, as the traffic or an item would come.
	public static void Place(string name, float x, float ahead) => Get(name).transform.position = new Vector3(x, 0, At("Player").z + ahead);

	public static void SteerTo(float x) {
		KeyCode key = x > At("Player").x ? KeyCode.RightArrow : KeyCode.LeftArrow;
		Input.SetKey(key, true);
		for (int i = 0; i < 100 && Math.Abs(At("Player").x - x) > 1; i++) Engine.Step();
		Input.SetKey(key, false);
	}

	// Drives through the coin row in its lane.
	public static void TakeCoinRow() {
		SteerTo(At("coin1").x);
		Frames(260);
		Assert.Equal(6, Player.coins);
	}

	// An item of ItemManager's, come just ahead of the player.
	public static void Take(Func<ItemManager, GameObject> item) {
		UnityEngine.Object.Instantiate(item(Get("ItemManager").GetComponent<ItemManager>()), At("Player") + new Vector3(0, 0, 20), Quaternion.Euler(0, 0, 0));
		Engine.Step();
	}
}
