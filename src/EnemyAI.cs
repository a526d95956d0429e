/*
 * Makes an enemy flagged isAI blink its two AI children. While it is 0 to 300 units ahead of the
 * player and Move.isSleep is off, it also drifts sideways toward the player's x.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {

	public GameObject player;
	public float targetPos;
	public int ID;
	public bool isAI;
	private int flash;
	private GameObject _gameObject;
	void Start () {
	
		player = GameObject.Find ("Player");
		flash=0;
		_gameObject=this.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (!isAI)
		return ;
		flash++;

		// The children show on frames 5 to 19 of each 20-frame cycle and hide on 0 to 4.
		_gameObject.transform.FindChild("AI1").gameObject.active = 5<= flash%20;
		_gameObject.transform.FindChild("AI2").gameObject.active = 5<= flash%20;

		var z = this.gameObject.transform.position.z - player.transform.position.z;
		if(z<300 && z>0)
		{
			if(_gameObject.GetComponent<Move>().isSleep)
			return;
			
			// Each step closes 1% of the x gap, times Player.getTimeDelea(), so a gap of 20 moves
			// 0.2 at factor 1.
			var x=this.transform.position.x+(player.transform.position.x-_gameObject.transform.position.x)*0.01f*Player.getTimeDelea();
			this.transform.position=new Vector3(x,this.transform.position.y,this.transform.position.z);

			
		}
	}
	

}
