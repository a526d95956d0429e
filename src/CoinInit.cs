/*
 * Places six coins, found by name on wake-up, in one lane ahead of the player. When the coin with
 * id 5 is taken, CoinTrigger calls resetPosition. Coin 0 picks the lane, and coins 1 to 5 reuse it
 * at 50-unit steps.
 */
using UnityEngine;

public class CoinInit : MonoBehaviour
{
	private static GameObject _player;
	public static int[] CoinPosition={25,1,-23};
	public static int pos = 0;
	private static GameObject[] _coinList=new GameObject[6];
	void Awake()
	{
		_player=GameObject.Find("Player");

		for (var i = 0 ; i < 6;i++)
		{
			_coinList[i]=GameObject.Find("coin"+(i+1));

		}

	}
	/// <summary>
	/// Gets the coin position.
	/// </summary>
	/// <returns>The coin position.</returns>
	/// <param name="id">Identifier.</param>
	public static Vector3 getCoinPosition(int id)
	{


		if(id==0)
		{
			 pos= Random.Range(0,6);
			// Random.Range(0,6) gives 0 to 5, so each lane gets two values: 0–1 is x 25, 2–3 is x
			// 1, and 4–5 is x -23.
			if(pos<2)
				pos=0;
			else if(pos>=2&&pos<4)
				pos=1;
			else
				pos=2;
		}

		// The z is 1000 ahead of the player plus 50 per id, so coin 5 sits at +1250.
		return new Vector3(CoinPosition[pos],5,_player.transform.position.z+1000+id*50);
	}
	/// <summary>
	/// Resets the position.
	/// </summary>
	public static void resetPosition()
	{
		for(int i=0;i<_coinList.Length;i++)
		{
			GameObject coin=_coinList[i];
			coin.transform.position=getCoinPosition(i);
		}
	}
}
