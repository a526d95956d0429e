/*
 * Lays out the showroom cars, named Car1 to CarN, and animates the choice among them with iTween.
 * The chosen car grows, moves to posVec and turns to rotVec, while the others slide sideways on
 * either side of it. The selection changes through a horizontal swipe here, or through SelectCarUI
 * calling nextCar and prevCar. The 1-based selecetIndex is static because SelectCarUI also reads
 * it to index car data. Update spins the selected car a little every frame.
 */
using UnityEngine;

public class CarShower : MonoBehaviour {	
	public Texture texture_start;
	public Texture texture_buy;
	
	public static CarShower instance;
	private Vector2 oldLocal;
	
	public GameObject particle;
	
	/// <summary>
	/// The 1-based index of the shown car, kept within 1..MAX_CARS by nextCar and prevCar;
	/// SelectCarUI resets it to 1 on start.
	/// </summary>
	public static int selecetIndex = 1;
	
	private Vector3 posVec = new Vector3(0,40,100);
	private Vector3 rotVec = new Vector3(282,-180,-123.2474f);
	
	private Vector3 locRotVec = new Vector3(270,64,0);
	
	/// <summary>
	/// Set when a touch begins and cleared when it ends or once a swipe has been handled, so one
	/// swipe changes the car at most once.
	/// </summary>
	private bool teached;
	
	private GameObject _selectObject;
	
	private float ROTATION_SPEED = 1.5f;
	
	private int MAX_CARS;

	void Awake() {
		instance = this;
		initCars();
	}
	
	void Start() {
		
	}
	
	//设置每辆车的位置与大小
	private void initCars(){
		GameObject parent = this.gameObject;
		int count = parent.transform.childCount;
		// With no children, nothing is placed and MAX_CARS stays 0.
		if (count < 1) return;
		MAX_CARS = count;
		
		for (int I = 1; I < count+1; I++) {
			// Each car is looked up globally by name. Car1 is placed at x 55 and Car2 at x 45,
			// each later car 10 units further left, and all of them ease to scale 15.
			GameObject.Find("Car"+I).transform.position = new Vector3((65 - I*10),posVec.y,posVec.z);
			iTween.ScaleTo(GameObject.Find("Car"+I), iTween.Hash("z",15,"y",15,"x",15,"time",0.5));
		}
	}
	
	void Update() {
		if (_selectObject != null) {
			_selectObject.transform.Rotate(0,0,ROTATION_SPEED);	
		}

		if (Input.touchCount >= 1) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				oldLocal.x = Input.GetTouch(0).position.x;
                oldLocal.y = Input.GetTouch(0).position.y;
				teached = true;
			}else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) {
				teached = false;
			}
		}
		
		if (teached) {
			// A drag of more than 100 pixels to the right from the touch start goes to the
			// previous car, and a drag to the left goes to the next one.
			if (Input.GetTouch(0).position.x - oldLocal.x > 100) {
				oldLocal.x = Input.GetTouch(0).position.x;
                teached = false;
				prevCar();
				SelectCarUI.instance.changeSelect();
			}else if (oldLocal.x - Input.GetTouch(0).position.x > 100) {
				oldLocal.x = Input.GetTouch(0).position.x;
                teached = false;
				nextCar();
				SelectCarUI.instance.changeSelect();
			}
		}
	}
	
	//挪动到下一辆车
	public void nextCar() {
		selecetIndex ++;
		// Past the last car, the index is clamped back and no tween runs, so the view stays where
		// it is.
		if (selecetIndex > MAX_CARS) {
			selecetIndex = MAX_CARS;
			return;
		}		
		tweenCar();
	}
	
	public void prevCar() {
		selecetIndex --;
		if (selecetIndex < 1) {
			selecetIndex = 1;
			return;
		}		
		tweenCar();
	}
	
	
	public void tweenCar() {
		// Counts the children of the object named CarShower and clamps the index to that count.
		GameObject parent = GameObject.Find("CarShower");
		int count = parent.transform.childCount;
		
		GameObject tmp = null;
		
		if (selecetIndex > count) {
			selecetIndex = count;
		}
		
		// The previously selected car shrinks back to scale 15 and turns back to locRotVec before
		// the new one is picked.
		if (_selectObject != null) {
			iTween.ScaleTo(_selectObject, iTween.Hash("z",15,"y",15,"x",15,"time",0.5));
			iTween.RotateTo(_selectObject, iTween
                   .Hash("x", locRotVec.x, "y", locRotVec.y, "z", locRotVec.z));
			_selectObject = null;
		}
		
		_selectObject = GameObject.Find("Car" + selecetIndex);
		
		// If no object exists for the index, no car moves.
		if (_selectObject == null) return;
		
		for(int I=1;I<count+1;I++) {
			
			tmp = GameObject.Find("Car"+I);
			if (tmp == null) continue;
			if (I == selecetIndex) {
				// The selected car scales to 20 and moves to posVec in world space, over 0.5
				// seconds.
				iTween.ScaleTo(tmp, iTween.Hash("z",20,"y",20,"x",20,"time",0.5));
				iTween.MoveTo(tmp, iTween.Hash("z",posVec.z, "y",posVec.y, "x", posVec.x,"time",0.5));
				iTween.RotateTo(tmp, iTween
                    .Hash("x", rotVec.x, "y", rotVec.y, "z", rotVec.z, "time", 0.5));
				continue;
			}else if(selecetIndex > 1){
				if (I < selecetIndex) {
					iTween.MoveTo(tmp, iTween
                  		.Hash("islocal",true,"z",90,"y",20,"x", (I - selecetIndex)*90, "time", 0.5));
					continue;
				}else if (I > selecetIndex) {
					iTween.MoveTo(tmp, iTween
						.Hash("islocal",true,"z",90,"y",20,"x",(I - selecetIndex)*90,"time",0.5));
					continue;
				}
			}else {
				if (I != selecetIndex) {
					iTween.MoveTo(tmp, iTween
						.Hash("islocal",true,"z",90,"y",20,"x",90*(I-1),"time",0.5));
				}
			}
			
		
		}
	}

}
