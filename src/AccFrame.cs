/*
 * Plays a sprite-sheet animation only while the player accelerates without the invincible
 * power-up, and hides it otherwise. Each step moves the texture offset to the next of totalFrams
 * horizontal frames, at most fps steps per second.
 */
using UnityEngine;

public class AccFrame : MonoBehaviour {
    private int nowFram;
    public int totalFrams = 4;
    private float time;
    private float fps = 60;
    
    void Start(){

    }

	void Update () {
		if (Player.getAccState() && !Player.powerup_invincible) {
            gameObject.renderer.enabled = true;
            time += Time.deltaTime;
            if (time >= 1f/fps) {
                // The offset uses the frame index before it is advanced, so with totalFrams 4 the
                // offsets run 0, 0.25, 0.5 and 0.75, then wrap back to 0.
                gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(1f/totalFrams * nowFram,0));
                nowFram++;
                time = 0;
                if (nowFram >= totalFrams) {
                    nowFram = 0;
                }
            }
            
        }else {
            gameObject.renderer.enabled = false;
        }
	}
}
