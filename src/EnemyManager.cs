/*
 * Places the objects named Enemy1 to Enemy6 ahead of the player: reset sets up all six, and
 * ResetEnemy recycles one. Each gets a one-in-five chance to be an AI chaser, an enabled trigger
 * collider, Move.isSleep cleared, a fixed facing and a random x from -31 to 32. Half the time
 * targetPos is rerolled too. GetPosition needs _Player, which is set in Start.
 */
using UnityEngine;


public class EnemyManager : MonoBehaviour {

	private static GameObject _Player;

	public static GameObject[] enemyArr=new GameObject[6];

	void Start () {
		_Player=GameObject.Find("Player");
	}


	public static void reset()
	{
		for(var i=0;i<6;i++)
		{
			// Random.Range(0,5) gives 0 to 4, and only 0 makes an AI enemy.
			var isAI=Random.Range(0,5);
			enemyArr[i]=GameObject.Find("Enemy"+(i+1));

			enemyArr[i].GetComponent<EnemyAI>().isAI=isAI<=0?true:false;
			enemyArr[i].transform.FindChild("AI1").gameObject.active = isAI<=0?true:false;
			enemyArr[i].transform.FindChild("AI2").gameObject.active = isAI<=0?true:false;
			enemyArr[i].collider.isTrigger=true;
			enemyArr[i].collider.enabled=true;
			enemyArr[i].GetComponent<Move>().isSleep=false;
			enemyArr[i].transform.rotation=Quaternion.Euler(270,180,0);
			// z lands 300 to 2799 ahead of the player, and y keeps the enemy's own height.
			enemyArr[i].transform.position=new Vector3(Random.Range(-31f,32f),enemyArr[i].transform.position.y,GameObject.Find("Player").transform.position.z+300+Random.Range(0,2500));

			if(Random.Range (0,2)==1)
			{
				enemyArr[i].GetComponent<EnemyAI>().targetPos=Random.Range(-31f,32f);
			}

		}
	}

	/// <summary>
	/// The spawn window narrows with progress. Below player z 25000 it is 300 to 2799 ahead, from
	/// 25000 to 34999 it is 300 to 2549, and beyond that it is 300 to 2299. y is set to 0.
	/// </summary>
	static Vector3 GetPosition(int id)
	{
		if(_Player.transform.position.z <15000){
			
			return   new Vector3(Random.Range(-31f,32f),0,_Player.transform.position.z+300+Random.Range(0,2500));
		}
		
		
		if(_Player.transform.position.z >=15000)
		{
			
			if(_Player.transform.position.z <25000)
			{
				
				return   new Vector3(Random.Range(-31f,32f),0,_Player.transform.position.z+300+Random.Range(0,2500));}
			
		}

		if (_Player.transform.position.z >=25000)
		{
			if(_Player.transform.position.z <35000){
				
				return  new Vector3(Random.Range(-31f,32f),0,_Player.transform.position.z+300+Random.Range(0,2250));
			}
			
		}
		
		return   new Vector3(Random.Range(-31f,32f),0,_Player.transform.position.z+300+Random.Range(0,2000));
	}
	/// <summary>
	/// Does the same setup as reset for one enemy, but takes its position from GetPosition, so
	/// spawn distance tightens with progress.
	/// </summary>
	public static void ResetEnemy(GameObject enemy)	
	{
        var isAI = Random.Range(0, 5);
        enemy.GetComponent<EnemyAI>().isAI = isAI <= 0 ? true : false;
        enemy.transform.FindChild("AI1").gameObject.active = isAI <= 0 ? true : false;
        enemy.transform.FindChild("AI2").gameObject.active = isAI <= 0 ? true : false;
        enemy.collider.isTrigger = true;
        enemy.collider.enabled = true;
        enemy.GetComponent<Move>().isSleep = false;
        enemy.transform.position = GetPosition(enemy.GetComponent<EnemyAI>().ID);
        enemy.transform.rotation = Quaternion.Euler(270, 180, 0);

			if(Random.Range (0,2)==1)
			{
            enemy.GetComponent<EnemyAI>().targetPos = Random.Range(-31f, 32f);
			}
	
	}



}
