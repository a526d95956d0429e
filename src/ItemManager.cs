/*
 * Spawns one power-up at a time, 1500 units ahead of the player. A spawn happens in the normal
 * state once ItemId is 0 and more than 20 seconds, less Player.time_pause, have passed since
 * Player.powerupTime. The pickup triggers set ItemId back to 0.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

	public GameObject Jiasu;
	public GameObject Xitie;
	public GameObject Yinshen;
	public static GameObject itemObject;
	public static int ItemId=0;
	public int ItemNum=5;
	// Use this for initialization
	void Start () {

		// Removes the scene objects named jiasu, xitie and yinshen, so only spawned copies remain.
		Destroy(GameObject.Find("jiasu"));
		Destroy(GameObject.Find("xitie"));
		Destroy(GameObject.Find("yinshen"));

	}

	public static void init()
	{
		if(itemObject!=null)
			itemObject.transform.position=new Vector3(0,5,200);
	}

	// Update is called once per frame
	void Update () {
		if(Player.gameState==Constant.State_Normal&&ItemId==0&&(Time.time-Player.powerupTime-Player.time_pause)>20)
		{
			// Range(1,6) gives 1 to 5: 1–2 spawns Yinshen (ItemId 2), 3–4 spawns Xitie (ItemId 3),
			// and 5 spawns Jiasu (ItemId 1).
			int a=Random.Range(1,6);

			if (a == 1 || a == 2)
			{
				itemObject=(GameObject)Instantiate(Yinshen,new Vector3(0,0,GameObject.Find("Player").transform.position.z+1500),Quaternion.Euler(0,0,0));
				ItemId=2;
			}else if(a ==3 || a == 4)
			{
				itemObject=(GameObject)Instantiate(Xitie,new Vector3(0,0,GameObject.Find("Player").transform.position.z+1500),Quaternion.Euler(0,0,0));
				ItemId=3;
			}else
			{
				itemObject=(GameObject)Instantiate(Jiasu,new Vector3(0,0,GameObject.Find("Player").transform.position.z+1500),Quaternion.Euler(0,0,0));
				ItemId=1;
			}
		}
	}
}
