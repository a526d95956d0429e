/*
 * Each time the panel is enabled, fills the five top-score labels from GameConfig.checkTop(0) and
 * the last score from PlayerPrefs, which defaults to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopUI : MonoBehaviour {
	public UILabel[] labels;
	public UILabel lastLabel;
	
	private List<int> list;
		
	void OnEnable() {
		setData();
	}
	
	void setData() {
		list = GameConfig.checkTop(0);
		for (int I = 0; I < 5; I++) {
			labels[I].text = list[I] + string.Empty;
		}
		
		lastLabel.text = PlayerPrefs.GetInt("lastScore", 0) + string.Empty;
	}
}
