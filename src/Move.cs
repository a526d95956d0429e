using UnityEngine;

/// <summary>
/// A car of the traffic: drives ahead at half the player's base step and eases into its lane.
/// </summary>
public class Move : MonoBehaviour {

	public bool isSleep;
	private GameObject player;
	private EnemyAI ai;

	void Start () {
		player = GameObject.Find("Player");
		ai = GetComponent<EnemyAI>();
	}

	void Update () {
		if (!isSleep) {
			Vector3 pos = transform.position;
			// A homing car follows the player in EnemyAI; the others close 1% of the gap to their lane a frame.
			float x = ai.isAI ? pos.x : pos.x + (ai.targetPos - pos.x) * 0.01f * Player.getTimeDelea();
			transform.position = new Vector3(x, pos.y, pos.z + Constant.PLAYR_SPEED * 0.03f / 2 * Player.getTimeDelea());
		}

		if (transform.position.z < player.transform.position.z - 100) {
			EnemyManager.ResetEnemy(gameObject);
		}
	}
}
