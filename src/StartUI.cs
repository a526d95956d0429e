/*
 * Runs the title screen. On Awake it shows ads through Adunion4Unity, scales to a 480x800 layout
 * and loads the local config via GameConfig. The handlers slide the welcome and score panels 480
 * units with iTween, open external pages, show or hide the exit confirmation, and quit through
 * GameConfig. Play stops the main music, waits 0.2 s, then loads scene 1.
 */
using UnityEngine;
using System.Collections;

public class StartUI : MonoBehaviour {
   
    public GameObject welcomePanel;
    public GameObject exitPanel;
    public GameObject scorePanel;
	
	void Awake() {
		Adunion4Unity.Instance.showInterstitialAd("gamestart");
		Adunion4Unity.Instance.showBannerAd(7);
		
		gameObject.transform.localScale = new Vector3(Screen.width / 480f, transform.localScale.y, transform.localScale.z);
		gameObject.transform.localScale = new Vector3(transform.localScale.x, Screen.height / 800f, transform.localScale.z);

		GameConfig.getLocalConfig();
	}
    
    void onRankBackClick() {
        // Reverses onScoreClick: the welcome panel returns to x 0, and the score panel moves off
        // to x 480 but stays active.
        iTween.MoveTo(welcomePanel, iTween
			.Hash("islocal", true, "x", 0, "time", 0.5f)
			);
		iTween.MoveTo(scorePanel, iTween
			.Hash("islocal", true, "x", 480, "time", 0.5f)
			);
	}
	
	void onScoreClick() {		
		Adunion4Unity.Instance.linkTo("gamescore");
		scorePanel.SetActiveRecursively(true);
		iTween.MoveTo(scorePanel, iTween
			.Hash("islocal", true, "x", 0, "time", 0.5f)
			);
		iTween.MoveTo(welcomePanel, iTween
			.Hash("islocal", true, "x", -480, "time", 0.5f)
			);
		
	}

	 
	IEnumerator onPlayClick() {
		Main_music.instance_m.MainBg_sound_STOP();		/* 游戏主场景背景音乐停止播放 */
		print("GO 2");
		yield return new WaitForSeconds (0.2f);
		Application.LoadLevel(1);
	}
    
    void showConfirmExit() {
         Adunion4Unity.Instance.showInterstitialAd("gameexit");
         exitPanel.SetActiveRecursively(true);
    }
	
	void OnShowGift() {
		Debug.Log ("GIFT");
		Adunion4Unity.Instance.showInterstitialAd("gamegift");
	}

    void onExitClick() {
		Main_music.instance_m.MainBg_sound_STOP();		/* 游戏主场景背景音乐停止播放 */
		GameConfig.QuitGame();
    }

	void onCancelBtnClick() {
		// Only hides the exit panel; the game keeps running.
		exitPanel.SetActiveRecursively(false);
    }

    void onRateBtnClick() {
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.games.lorsarex.turboracing");
		// Opens the rating page and then quits the game.
		GameConfig.QuitGame();           
    }

    void onMoreGameClick() {
		Adunion4Unity.Instance.linkTo("moregame");
	}

	void onGetFreeBtnClick() {
        Application.OpenURL("http://list.appshelf.example/android?language=en&tag=appshelf");
    }
}
