/*
 * Runs the car-selection screen. It shows the stat bars, coin count, price, name and lock of the
 * car at CarShower.selecetIndex, and swaps the Buy and Play buttons by unlock state. The next and
 * previous buttons and CarShower's swipes all move the index and then call changeSelect. Buying
 * takes the price from the coins in PlayerPrefs before GameConfig.unlockCar is called. Back and
 * play stop the selection music, wait 0.2 s, then load scene 0 or 2.
 */
using UnityEngine;
using System.Collections;

public class SelectCarUI : MonoBehaviour  {
	public UISlicedSprite ACC_label;
	public UISlicedSprite SPD_label;
	public UISlicedSprite LIFE_label;
	public UISlicedSprite CTRL_label;

	public UILabel CoinNum_label;
	public UILabel Price_label;
	
	public GameObject Buy_Button;
	public GameObject Play_Button;

	public GameObject[] locks;
	public GameObject[] names;
	
	public static SelectCarUI instance;
	
	void Awake () {
		instance = this;		
		gameObject.transform.localScale = new Vector3(Screen.width / 480f, transform.localScale.y, transform.localScale.z);
		gameObject.transform.localScale = new Vector3(transform.localScale.x, Screen.height / 800f, transform.localScale.z);
	}
	
	void Start() {
		SelectedMusic.instance_s.SeleBg_sound();	/* 选车场景 背景音乐 播放 */
 
		// Each scene load resets the selection to car 1 and tweens it into place before the first
		// refresh.
		CarShower.selecetIndex = 1;
		CarShower.instance.tweenCar();
		changeSelect();
	}
	
	//next car
	void onNextClick() {
		CarShower.instance.nextCar();
		changeSelect();
	}	
	 
	//prev car
	void onPrevClick() {
		CarShower.instance.prevCar();
		changeSelect();
	}
	
	//buy
	void onBuyClick() {
		if (checkCoins()) {
			GameConfig.unlockCar();
		}else {
			Debug.Log("BuyCar_falt");
		}
	}
	
	IEnumerator onBackClick(){
		SelectedMusic.instance_s.SeleBg_sound_STOP();	/* 选车场景 背景音乐 停止播放 */
		yield return new WaitForSeconds (0.2f);
		Application.LoadLevel(0);
	}
	
	IEnumerator onPlayClick(){
		SelectedMusic.instance_s.SeleBg_sound_STOP();	/* 选车场景 背景音乐 停止播放 */
		yield return new WaitForSeconds (0.2f);
		Application.LoadLevel(2);
	}
	
	private bool checkCoins() {
		// carData is indexed directly by the 1-based selecetIndex, so this class never reads slot
		// 0.
		CarModel carData = AssetsManager.carData[CarShower.selecetIndex];
		if (carData == null) return false;
		
		int allCoins = PlayerPrefs.GetInt("coins");
		print("coins:" + allCoins + "carData.price:" + carData.price);
		// Coins are deducted and saved only when they cover the price; for example, 500 coins for
		// a car priced 300 leaves 200. Otherwise it returns false with the coins unchanged.
		if (allCoins >= int.Parse(carData.price)) {
			allCoins -= int.Parse(carData.price);
			PlayerPrefs.SetInt("coins", allCoins);
			return true;
		}		
		
		return false;
	}
	
	
	public void changeSelect() {
		if (AssetsManager.carData == null) return;
		CarModel carData = AssetsManager.carData[CarShower.selecetIndex];
		
		if (carData == null) return;
		
		// Each stat bar is 45 units wide per point, so a maxSpeed of 4 gives a bar 180 wide and 25
		// high.
		SPD_label.transform.localScale = new Vector3(int.Parse(carData.maxSpeed)*45,25,1);
		ACC_label.transform.localScale = new Vector3(int.Parse(carData.aSpeed)*45,25,1);
		CTRL_label.transform.localScale = new Vector3(int.Parse(carData.control)*45,25,1);
		LIFE_label.transform.localScale = new Vector3(int.Parse(carData.life)*45,25,1);
      
		CoinNum_label.text = PlayerPrefs.GetInt("coins") + string.Empty;

		// An owned car shows OWNED and the Play button instead of Buy.
		Price_label.text = AssetsManager.carIsUnlocked(CarShower.selecetIndex) ? "OWNED" : string.Empty + carData.price;
		
		// Walks cars 1 to 8, indexing locks and names at 0 to 7. Only the selected car shows its
		// name, and its lock shows only while it is still locked.
		for (int I = 1; I <= 8; I++) {			
			if (I==CarShower.selecetIndex) {
				Play_Button.		SetActiveRecursively(AssetsManager.carIsUnlocked(I));
				Buy_Button.		SetActiveRecursively(!AssetsManager.carIsUnlocked(I));
				names[I-1].			SetActiveRecursively(true);
				locks[I-1].			SetActiveRecursively(!AssetsManager.carIsUnlocked(I));
			} else {
				names[I-1].			SetActiveRecursively(false);
				locks[I-1].			SetActiveRecursively(false);
			}			
		}
		
		changeTips();
	}
	
	private void changeTips() {
		
	}	
}
