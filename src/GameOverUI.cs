/*
 * Each time the panel is enabled, fills the game-over labels from Player's current score, high
 * score, distance, rounded time and coins.
 */
using UnityEngine;

public class GameOverUI : MonoBehaviour {

	public UILabel score_label;
	public UILabel hScore_label;
	public UILabel dis_label;
	public UILabel time_label;
	public UILabel coin_label;
	
	void OnEnable() {
		score_label.text = Player.getCurScore().ToString();
		hScore_label.text = Player.getHighScore().ToString();
		dis_label.text = Player.distance.ToString();
		time_label.text = Mathf.Round(Player.time).ToString();
		coin_label.text = Player.coins.ToString();
	}
}
