/*
 * Drives the race HUD and its panels from static Player state. While racing, Update refreshes the
 * speed gauges, life bar, score, coins and clock, and showIcon blinks each power-up icon before it
 * expires. gameStart shows the ready panel for four seconds, then stamps Player.gameTime and sets
 * the normal state. The pause, resume, rank-list and game-over handlers switch panels and slide
 * them with iTween. Pausing records its start time, and resuming adds the pause length to each
 * active power-up's start time.
 */
using UnityEngine;
using System.Collections;

public class MainGameUI : MonoBehaviour {

	public GameObject mainGamePanel;
	public GameObject pausePanel;
	public GameObject rankListPanel;
	public GameObject gameOverPanel;
	public GameObject readyPanel;

	public UIFilledSprite left_Fill;
	public UIFilledSprite right_Fill;
	public UIFilledSprite life_Fill;

	public UILabel score_label;
	public UILabel time_label;
	public UILabel coin_label;
	public UILabel speed_label;

	public GameObject hurtScreen;
	public GameObject itemIcon1;
	public GameObject itemIcon2;
	public GameObject itemIcon3;
	public GameObject touchTips;
	/// <summary>
	/// Set by the first touch and never cleared here, so the touch hint stays hidden for the rest
	/// of the scene.
	/// </summary>
	private bool isTips;
	
	public static MainGameUI instance;

	private string str_time = string.Empty;

	void Awake() {
		instance = this;
		// Scales the UI root against a 480x800 layout, so a 960x1600 screen gives a scale of 2 on
		// both axes.
		gameObject.transform.localScale = new Vector3(Screen.width / 480f, transform.localScale.y, transform.localScale.z);
		gameObject.transform.localScale = new Vector3(transform.localScale.x, Screen.height / 800f, transform.localScale.z);

	}

	void Start(){
		// The life bar fills one third for each life lost; with Player.life at 1 it reads about
		// 0.666.
		life_Fill.fillAmount = (3 - Player.life) * 0.333f;

		itemIcon1.SetActiveRecursively(false);
		itemIcon2.SetActiveRecursively(false);
		itemIcon3.SetActiveRecursively(false);
		
		pausePanel.SetActiveRecursively(false);
		rankListPanel.SetActiveRecursively(false);
		gameOverPanel.SetActiveRecursively(false);
		readyPanel.SetActiveRecursively(false);
		touchTips.SetActiveRecursively(false);
		hurtScreen.SetActiveRecursively(false);
	}

	void onRateClick() {
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.games.lorsarex.turboracing");
	}
	
	void onMoreClick() {
		Application.OpenURL("http://list.appshelf.example/android?language=en&tag=appshelf");		
	}

	void onSelectClick() {
		// Clears the pause time and saves the coins before scene 1 loads, so neither carries over
		// or is lost.
		Player.time_pause = 0;
		Player.savePlayerCoin();
		Application.LoadLevel(1);
	}

	void onMainClick() {
		Player.time_pause = 0;
		Player.savePlayerCoin();
		Application.LoadLevel(0);
	}

	void OnGetGift() {
		Adunion4Unity.Instance.showInterstitialAd("gamegift");
		Debug.Log("GET GIFT");
	}
	 
	void onResumeClick() {
		Player.gameState = Constant.State_Normal;
		gameResurm();
	}

	void onRankBackClick() {
		// Shows the pause or game-over panel again, whichever gameState says onScoreClick slid
		// away, and slides it back to x 0.
		if (Player.gameState == Constant.State_Pause) {
			pausePanel.SetActiveRecursively(true);
			iTween.MoveTo(pausePanel, iTween
              	.Hash("islocal", true, "x", 0, "time", 0.5f)
				);
		}else if (Player.gameState == Constant.State_Gameover) {
			gameOverPanel.SetActiveRecursively(true);
			iTween.MoveTo(gameOverPanel, iTween
				.Hash("islocal", true, "x", 0, "time", 0.5f)
				);
		}
		
		iTween.MoveTo(rankListPanel, iTween
					.Hash("islocal", true, "x", 480, "time", 0.5f)
                    );
		
		rankListPanel.SetActiveRecursively(false);		
		
	}

	void onScoreClick() {
		// Activates the rank list and slides it in to x 0, while the current pause or game-over
		// panel slides 480 units left.
		rankListPanel.SetActiveRecursively(true);
		
		if (Player.gameState == Constant.State_Pause) {
			iTween.MoveTo(pausePanel, iTween
				.Hash("islocal", true, "x", -480, "time", 0.5f));
		}else if (Player.gameState == Constant.State_Gameover) {
			iTween.MoveTo(gameOverPanel, iTween
				.Hash("islocal", true, "x", -480, "time", 0.5f));		
		}
		
		iTween.MoveTo(rankListPanel, iTween
                .Hash("islocal", true, "x", 0, "time", 0.5f)
                );		
	}

	void onPauseClick(){
		// Pausing is refused once the player's life has reached zero.
		if (Player.life <= 0) return;
        Player.gameState = Constant.State_Pause;
        gamePause();        
    }

	void onSoundClick () {
		SoundsManager.isSoundPlay = SoundsManager.isSoundPlay ? false : true;

		if (SoundsManager.isSoundPlay) {
			GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active = true;
			GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active = false;
		}else if (!SoundsManager.isSoundPlay){
			GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active = true;
			GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active = false;
		}
		// All sounds are stopped whichever way the toggle goes.
		SoundsManager.instance.All_Stop();
	}
	
	private void gamePause(){
		pausePanel.SetActiveRecursively(true);
        // Zeroes time_pause and stamps the pause start, so gameResurm can measure how long the
        // pause lasted.
        Player.time_pause = 0f;
        Player.time_pause_start = Time.time;
        Adunion4Unity.Instance.showInterstitialAd("gamepause");
    }
	
	private void gameResurm(){
		pausePanel.SetActiveRecursively(false);
        // Pushes each active power-up's start time forward by the pause length, so paused time
        // does not count toward its run. For example, a boost started at 100 s and paused for 5 s
        // now counts from 105 s.
        Player.time_pause = Time.time - Player.time_pause_start;

        if (Player.powerup_invisible) {
            Player.powerupTime_yinshen += Player.time_pause;
        }
             
        if (Player.powerup_megnet) {
            Player.powerupTime_xitie += Player.time_pause;
        }
        
        if (Player.powerup_invincible) {
            Player.powerupTime_jiasu += Player.time_pause;
        }
	}
	
	void onAgainClick(){
		Player.resetGame();
		gameOverPanel.SetActiveRecursively(false);

		// Blanks the gauges and labels, which stay empty until Update writes them again in the
		// normal state.
		left_Fill.fillAmount = 0;
		right_Fill.fillAmount = 0;
		life_Fill.fillAmount = 0;
		score_label.text = string.Empty;
		time_label.text = string.Empty;
		coin_label.text = string.Empty;
		speed_label.text = string.Empty;
	}	
	
	void Update() {
		// The HUD refreshes only while racing with Player.isSleep false; in any other state the
		// last values stay on screen.
		if (Player.gameState == Constant.State_Normal && !Player.isSleep) {
			showTime();
			if (Input.touchCount >0 ) {
				isTips = true;
			}
			touchTips.SetActiveRecursively(!isTips);
			
			// The shown speed is Player.getRatio times 100, plus up to ±1 of jitter unless
			// invincible. The gauges fill against 320, so a speed of 160 fills half.
			float speed = Player.getRatio() * 100f +(Player.powerup_invincible ? 0 : Random.Range(-1f,1f));
			float ratio = speed/320f;
			left_Fill.fillAmount = ratio;
			right_Fill.fillAmount = ratio;

			life_Fill.fillAmount = (3 - Player.life) * 0.333f;

			score_label.text = Player.getCurScore().ToString();
			time_label.text = str_time;
			coin_label.text = "x" + Player.coins;
			speed_label.text = Mathf.Round(speed).ToString();
		}
		if (Player.gameState == Constant.State_Pause) {
			// While paused, time_pause grows every frame; showIcon subtracts it so the icon timers
			// hold still.
			Player.time_pause+=Time.deltaTime;
		}
		
		//道具图标 处理
		showIcon();
	}
	
	public void onEscClick( ){
		// Toggles between pause and resume, and does nothing in any other state.
		if (Player.gameState == Constant.State_Pause) {
			onResumeClick();
		}else if (Player.gameState == Constant.State_Normal){
			onPauseClick();
		}		
	}
	
	public IEnumerator gameStart() {
		SoundsManager.instance.Ready_321_Sound();
		readyPanel.SetActiveRecursively(true);
		readyPanel.transform.localPosition = new Vector3(0,0,0);
		// Four seconds matches the ReadyUI countdown of four one-second steps.
		yield return new WaitForSeconds(4);
		mainGamePanel.SetActiveRecursively(true);
		
		
		itemIcon1.SetActiveRecursively(false);
		itemIcon2.SetActiveRecursively(false);
		itemIcon3.SetActiveRecursively(false);
		touchTips.SetActiveRecursively(false);
		hurtScreen.SetActiveRecursively(false);
		readyPanel.SetActiveRecursively(false);

		// gameTime is stamped only after the countdown, as the race begins.
		Player.gameTime = Time.time;
		Player.gameState = Constant.State_Normal;
	}
	
	public void gameOver() {
		Player.gameState = Constant.State_Gameover;
		gameOverPanel.SetActiveRecursively(true);
	}
	
	public void showIcon() {
		float time_yinshen = 0f;
		float time_xitie = 0f;
		float time_jiasu = 0f;
		
		if (Player.gameState == Constant.State_Pause) {
			// While paused, each elapsed time subtracts the pause so far. In states other than
			// pause and normal, all three stay 0, so the branches below hide the icons and clear
			// the timers.
			time_yinshen = Time.time - Player.powerupTime_yinshen - Player.time_pause;
			time_xitie = Time.time - Player.powerupTime_xitie - Player.time_pause;
			time_jiasu = Time.time - Player.powerupTime_jiasu - Player.time_pause;
		}

		if (Player.gameState == Constant.State_Normal) {
			time_yinshen = Time.time - Player.powerupTime_yinshen;
			time_xitie = Time.time - Player.powerupTime_xitie;
			time_jiasu = Time.time - Player.powerupTime_jiasu;
		}
		
		// A start time of 0 means the power-up is inactive. In its first 10 s, the icon shows for
		// 6 s, then is off from 6 to 7, on from 7 to 8, off from 8 to 9 and on from 9 to 10. After
		// that it hides and the start time resets to 0.
		if (Player.powerupTime_yinshen != 0f) 
		{
			if (time_yinshen > 0 && time_yinshen <= 10) 
			{
				if ((time_yinshen > 9 && time_yinshen <= 10)||(time_yinshen >= 7 && time_yinshen <= 8)||(time_yinshen >= 0 && time_yinshen < 6)) 
				{
					itemIcon1.SetActiveRecursively(true);
				}else {
					itemIcon1.SetActiveRecursively(false);
				}
			}else 
			{	
				itemIcon1.SetActiveRecursively(false);
				Player.powerupTime_yinshen = 0;
			}
		}
    	
		// The magnet icon follows the same pattern over 15 s: it shows until 11, is off from 11 to
		// 12, on from 12 to 13, off from 13 to 14 and on from 14 to 15.
		if (Player.powerupTime_xitie != 0f) 
		{
			if (time_xitie > 0 && time_xitie <= 15) 
			{
				if ((time_xitie > 14 && time_xitie <= 15)||(time_xitie >= 12 && time_xitie <= 13)||(time_xitie >= 0 && time_xitie < 11)) 
				{
					itemIcon2.SetActiveRecursively(true);
				}else {
					itemIcon2.SetActiveRecursively(false);
				}
			}else 
			{
				itemIcon2.SetActiveRecursively(false);
				Player.powerupTime_xitie = 0;
			}			
		}

		// The invincible boost icon uses the same 10 s pattern as the first icon.
		if (Player.powerupTime_jiasu != 0f) 
		{
			if (time_jiasu > 0 && time_jiasu <= 10) {
				if ((time_jiasu > 9 && time_jiasu <= 10)||(time_jiasu >= 7 && time_jiasu <= 8)||(time_jiasu >= 0 && time_jiasu < 6)) {
					itemIcon3.SetActiveRecursively(true);
				}else {
					itemIcon3.SetActiveRecursively(false);
				}
			}else {
				itemIcon3.SetActiveRecursively(false);
				Player.powerupTime_jiasu = 0;
			}	
		}	
	}

	public void showTime() {
		// Formats Player.time as zero-padded HH:MM:SS; 3725 seconds gives 01:02:05.
		int sec = (int)Player.time;
		
		string h, m, s;
		if (sec / 3600 < 10) {
			h = "0" + sec/3600;
		}else {
			h = string.Empty + sec/3600;
		}
		
		if ((sec / 60)%60 < 10) {
			m = "0" + (sec/60)%60;
		}else {	
			m = string.Empty + (sec/60)%60;
		}
		
		if (sec%60 < 10) {
			s = "0" + sec%60;
		}else {
			s = string.Empty + sec%60;
		}
		
		str_time = h + ":" + m + ":" + s;
	} 

}
