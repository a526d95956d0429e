using UnityEngine;

public class ItemInit : MonoBehaviour {

	public float angleX = 0;
	public float angleY=0;
	float z=0;

	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about z at 100 degrees per second, without bound, while the x and y angles stay
		// fixed.
		z-= Time.deltaTime*100;
		transform.rotation=Quaternion.Euler(angleX,angleY,z);
	}
}
