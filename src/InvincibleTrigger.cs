/*
 * Picking this up starts the invincible power-up, stamps its time, frees ItemManager to spawn
 * another item, and removes the pickup.
 */
using UnityEngine;

public class InvincibleTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{

		if (other.tag == Constant.Player)
		{
			Player.powerupTime=Time.time;
			Player.powerupTime_jiasu=Time.time;
			ItemManager.ItemId=0;
			Player.addItem(1);
			Player.powerup_invincible=true;
            Destroy(gameObject);
		}

	}
}
