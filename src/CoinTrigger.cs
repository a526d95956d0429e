/*
 * Collects a coin when the player enters it in the normal state, spins it every frame, and lets
 * the id 5 coin bring the whole set back.
 */
using UnityEngine;

public class CoinTrigger : MonoBehaviour
{
    private Transform _transform;
    public GUITexture coinSprite;
    public int id = 0;

    void Awake()
    {
        _transform=gameObject.transform;
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == Constant.Player && Player.gameState == Constant.State_Normal)
        {
            var go = (GUITexture)Instantiate(coinSprite);
            go.pixelInset = new Rect(-100, go.pixelInset.y, go.pixelInset.width, go.pixelInset.height);
            // Parking the coin at the origin takes it off the road until the id 5 coin is taken
            // and all six are placed ahead again.
            _transform.position = new Vector3(0, 0, 0);
            initPosition();
			SoundsManager.instance.getCoinSounds();
			Player.addScore(1);

		}

	}

    void Update()
    {
        _transform.Rotate(0, 0, 1.5f);
    }

    void initPosition()
    {

        if (id == 5)
        {
            CoinInit.resetPosition();
        }
    }
}
