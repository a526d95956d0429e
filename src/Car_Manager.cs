/*
 * Spins four wheel objects each frame about their local x axis, the left pair one way and the
 * right pair the other. The angle is about 20 degrees, shifted by at most 1 because rotation.x is
 * a quaternion component.
 */
using UnityEngine;

public class Car_Manager : MonoBehaviour {

    public GameObject _car;
    
    public GameObject _L1, _L2, _R1, _R2;
    
    Transform P_L1, P_L2, P_R1, P_R2;
     
	// Use this for initialization
	void Start () {
        P_L1 = _L1.transform;
        P_L2 = _L2.transform;
        P_R1 = _R1.transform;
        P_R2 = _R2.transform;
	}   

	// Update is called once per frame
	void Update () {
        P_L1.Rotate(P_L1.rotation.x - 20f, 0, 0);
        P_L2.Rotate(P_L2.rotation.x - 20f, 0, 0);
        P_R1.Rotate(P_R1.rotation.x + 20f, 0, 0);
        P_R2.Rotate(P_R2.rotation.x + 20f, 0, 0);
	}
}
