/*
 * Scrolls three road pieces toward negative z by 5 units a frame and recycles them so the road
 * loops. It starts the menu music on Start.
 */
using UnityEngine;

public class Main_RoadManager : MonoBehaviour {

	public GameObject M_Road_1;
	public GameObject M_Road_2;
	public GameObject M_Road_3;

	private Vector3 Pos1;
	private Vector3 Pos2;
	private Vector3 Pos3;

	private int _speed = 5;

	void Start () {
		get_Pos ();

		// Main_music sets instance_m in Awake, so it is ready when this Start runs.
		Main_music.instance_m.MainBg_sound ();
	}
	
	// Update is called once per frame
	void Update () {
		// A piece more than 150 units behind road 3's starting z jumps back to road 1's starting
		// position. The start positions are captured once by get_Pos in Start.
		if (Pos3.z - M_Road_3.transform.position.z > 150)
			M_Road_3.transform.position = Pos1;
		if (Pos3.z - M_Road_2.transform.position.z > 150)
			M_Road_2.transform.position = Pos1;
		if (Pos3.z - M_Road_1.transform.position.z > 150)
			M_Road_1.transform.position = Pos1;

		// The pieces move 5 units per frame, not scaled by deltaTime.
		M_Road_1.transform.position = new Vector3(M_Road_1.transform.position.x,M_Road_1.transform.position.y,M_Road_1.transform.position.z-_speed);
		M_Road_2.transform.position = new Vector3(M_Road_2.transform.position.x,M_Road_2.transform.position.y,M_Road_2.transform.position.z-_speed);
		M_Road_3.transform.position = new Vector3(M_Road_3.transform.position.x,M_Road_3.transform.position.y,M_Road_3.transform.position.z-_speed);
	}

	void get_Pos(){
		Pos1 = M_Road_1.transform.position;
		Pos2 = M_Road_2.transform.position;
		Pos3 = M_Road_3.transform.position;
	}
}
