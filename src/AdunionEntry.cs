using UnityEngine;

public class AdunionEntry : MonoBehaviour {
	
	void Awake() {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Escape or Home releases the ad SDK before the app quits.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown (KeyCode.Home)){
			Adunion4Unity.Instance.destroy();
			Application.Quit();
 		}
	}
}
