using UnityEngine;

/// <summary>
/// The race: its state, the player's car, score, lives and power-ups, kept in static members.
/// </summary>
public class Player : MonoBehaviour {

	public static int gameState = Constant.State_Ready;
	public static int life;
	public static float ratio = 1;
	public static int aSpeed;
	public static bool isAcc;
	public static bool isSleep;
	public static float colliderTime;
	public static int coins;
	public static int distance;
	public static float time;
	public static float gameTime;
	public static float time_pause;
	public static float time_pause_start;

	public static float powerupTime;
	public static float powerupTime_jiasu;
	public static float powerupTime_xitie;
	public static float powerupTime_yinshen;
	public static bool powerup_invincible;
	public static bool powerup_megnet;
	public static bool powerup_invisible;

	private static int items;
	private static Transform _transform;
	private static Shader carShader;

	void Awake() {
		_transform = transform;
	}

	void Start () {
		AssetsManager.init();

		// Only the car chosen in the selection scene is shown.
		for (int I = 1; I <= 8; I++) {
			_transform.FindChild("Car" + I).gameObject.SetActiveRecursively(I == CarShower.selecetIndex);
		}
		carShader = getSelectedCar().renderer.material.shader;

		resetGame();
	}

	public static void resetGame() {
		savePlayerCoin();

		CarModel car = AssetsManager.carData[CarShower.selecetIndex];
		life = int.Parse(car.life);
		aSpeed = int.Parse(car.aSpeed);
		ratio = 1;
		coins = 0;
		items = 0;
		distance = 0;
		time = 0;
		time_pause = 0;

		// The first item comes 20 s after this.
		powerupTime = Time.time;
		powerup_invincible = false;
		powerup_megnet = false;
		powerup_invisible = false;
		powerupTime_jiasu = 0;
		powerupTime_xitie = 0;
		powerupTime_yinshen = 0;
		getSelectedCar().renderer.material.shader = carShader;

		isSleep = false;
		Controller.isControlAble = true;
		_transform.position = new Vector3(0, _transform.position.y, 0);
		_transform.rotation = Quaternion.Euler(0, 0, 0);

		EnemyManager.reset();
		CoinInit.resetPosition();
		ItemManager.init();

		gameState = Constant.State_Ready;
		MainGameUI.instance.StartCoroutine(MainGameUI.instance.gameStart());
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			MainGameUI.instance.onEscClick();
		}

		if (gameState != Constant.State_Normal)
			return;

		distance = (int)_transform.position.z;
		time += Time.deltaTime;

		// Each power-up ends after the span that MainGameUI.showIcon shows.
		if (powerup_invincible) {
			if (Time.time - powerupTime_jiasu > 10)
				powerup_invincible = false;
			else
				ratio = 3;
		}

		if (powerup_megnet) {
			if (Time.time - powerupTime_xitie > 15) {
				powerup_megnet = false;
			} else {
				// Coins less than 300 ahead are drawn to the player's x.
				for (int I = 1; I <= 6; I++) {
					Transform coin = GameObject.Find("coin" + I).transform;
					float z = coin.position.z - _transform.position.z;
					if (z > 0 && z < 300) {
						coin.position = new Vector3(_transform.position.x, coin.position.y, coin.position.z);
					}
				}
			}
		}

		if (powerup_invisible && Time.time - powerupTime_yinshen > 10) {
			powerup_invisible = false;
			getSelectedCar().renderer.material.shader = carShader;
		}

		// What the race leaves behind comes round again.
		if (GameObject.Find("coin6").transform.position.z < _transform.position.z - 100) {
			CoinInit.resetPosition();
		}

		GameObject item = ItemManager.itemObject;
		if (ItemManager.ItemId != 0 && (item == null || item.transform.position.z < _transform.position.z - 100)) {
			Destroy(item);
			ItemManager.ItemId = 0;
		}

		// Controller gives control back 2 s after a crash.
		if (isSleep && Controller.isControlAble) {
			isSleep = false;
			MainGameUI.instance.hurtScreen.SetActiveRecursively(false);
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.GetComponent<EnemyAI>() == null || gameState != Constant.State_Normal || powerup_invisible)
			return;

		// The car that was hit is knocked out until EnemyManager brings it round again.
		other.enabled = false;
		other.GetComponent<Move>().isSleep = true;

		if (powerup_invincible)
			return;

		life--;
		colliderTime = Time.time;
		Controller.isControlAble = false;
		isSleep = true;
		ratio = 1;
		MainGameUI.instance.hurtScreen.SetActiveRecursively(true);

		if (life <= 0) {
			GameConfig.checkTop(getCurScore());
			MainGameUI.instance.gameOver();
		}
	}

	public static GameObject getSelectedCar() {
		return _transform.FindChild("Car" + CarShower.selecetIndex).gameObject;
	}

	public static bool getAccState() {
		return isAcc;
	}

	public static float getRatio() {
		return ratio;
	}

	/// <summary>
	/// The frame's length in 60-per-second frames while the race runs, else 0.
	/// </summary>
	public static float getTimeDelea() {
		return gameState == Constant.State_Normal ? Time.deltaTime * 60 : 0;
	}

	public static void addScore(int num) {
		coins += num;
	}

	public static void addItem(int num) {
		items += num;
	}

	public static int getCurScore() {
		return distance / 10 + coins * 10 + items * 50;
	}

	public static int getHighScore() {
		int top = PlayerPrefs.GetInt("top0");
		int score = getCurScore();
		return top > score ? top : score;
	}

	/// <summary>
	/// This race's coins go to the wallet once.
	/// </summary>
	public static void savePlayerCoin() {
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + coins);
		coins = 0;
	}
}
