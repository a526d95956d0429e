/*
 * Moves the player forward each frame and steers it, with arrow keys on every platform but Android
 * and with tilt and touch on Android. While control is on in the normal state, Update advances z
 * and adjusts Player.ratio, which is capped at 3. Steering pins x between -32 and 32, and touching
 * a side trims ratio by 0.015.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 玩家控制.
/// </summary>
public class Controller : MonoBehaviour {

	public bool isAcceleration=false;
	public bool isPc=false;


	private float Car_Rate = 8;


	/// <summary>
	/// This is static so other code can switch steering off. Update turns it back on two seconds
	/// after Player.colliderTime while the state is normal.
	/// </summary>
	public static bool isControlAble = true;





	private float roto_Max=45f;
	private static float roto=0;
	/// <summary>
	/// Holds the tilt x value, truncated to two decimals and clamped to ±0.5 by turn. R_L branches
	/// on its sign.
	/// </summary>
	public static float _gravity=0;
	private static Transform _transform;



	void Awake(){

		_transform=transform;

	
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {

		// Every platform other than Android, iOS included, takes the keyboard path.
		isPc=(Application.platform!=RuntimePlatform.Android)?true:false;
		
	}
	

	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {

		if(isControlAble&&Player.gameState==Constant.State_Normal)
		{
            SoundsManager.instance.Run_Sound();

            // The forward step is per frame and not scaled by deltaTime: 200 × 0.03 = 6 units,
            // times Player.getRatio(). At ratio 3 that is 18.
            float next_distance = _transform.position.z + (Constant.PLAYR_SPEED * 0.03f) * Player.getRatio();

            _transform.position = new Vector3(_transform.position.x, _transform.position.y, next_distance);



				if (isPc)
				{



					if (Input.GetKey(KeyCode.UpArrow))
					{
						SoundsManager.instance.AccSounds();
                        Player.isAcc = true;

					    // Holding Up adds 0.005 × aSpeed per frame, up to 3. Releasing it
					    // subtracts 0.015 × aSpeed while ratio is above 1.015.
					    Player.ratio += 0.005f * Player.aSpeed;

						if(Player.ratio>3)
						Player.ratio=3;
					}
					else
					{
						SoundsManager.instance.AccSounds_STOP();
                        Player.isAcc = false;
						if(Player.ratio>1.015f)
						{
							Player.ratio-=0.015f*Player.aSpeed;
						}


					}

					if (Input.GetKey(KeyCode.LeftArrow))
					{
						// The 0.4 passed here is capped to 0.3 inside turnLeft and turnRight.
						turnLeft(0.4f);
					}
					else if (Input.GetKey(KeyCode.RightArrow))
					{
						turnRight(0.4f);
					}

					else
					{

						transform.rotation=new Quaternion(0,0,0,0.5f);


					}
						
				}

			if (!isPc) {

				turn ();

				// With no touch, speed falls toward 1 and is set to exactly 1 once at or below
				// 1.015. Under the invincible power-up it is held at 3 instead.
				if(Input.touchCount==0)
				{
					if(!Player.powerup_invincible)
					{
					SoundsManager.instance.AccSounds_STOP();
                    Player.isAcc = false;
					if(Player.ratio>1.015f)
						{
							Player.ratio-=0.015f*Player.aSpeed;
						}
						else
						{
						  Player.ratio=1;
						}
					}

					if(Player.powerup_invincible){
						SoundsManager.instance.AccSounds();
                        Player.isAcc = false;
						Player.ratio=3;
					}
				}
				else if(Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
				{
					SoundsManager.instance.AccSounds();
                    Player.isAcc = true;
					Player.ratio+=0.005f*Player.aSpeed;
					if(Player.ratio>3)
						Player.ratio=3;
				}
			}
		}
		else if(Time.time>Player.colliderTime+2&&Player.gameState==Constant.State_Normal)
		{
			isControlAble=true;
		}
		else
		{
			SoundsManager.instance.Run_Sound_STOP();

		}

	}
	/// <summary>
	/// Does nothing while Player.isSleep. The car yaws by the gap between 0.3 and its quaternion's
	/// y component, then moves 1.5 units right in its own frame. Past x 32 it is pinned at 32,
	/// eased straight, and ratio drops by 0.015.
	/// </summary>
	void turnRight(float dis)
	{
		
		if(Player.isSleep)
		return ;
		
		if (dis>0.3f) {
			
			dis=0.3f;
		}
		
		transform.Rotate(0,(dis-transform.rotation.y)*1,0);
		
		transform.Translate(new Vector3(dis*5,0,0));
		
		if (transform.position.x > 32) {
			
			transform.position=new Vector3(32,transform.position.y,transform.position.z);
			
			transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);

			if(Player.ratio>1.015f)
			{
				Player.ratio-=0.015f;
			}
		}
	}
	
	/// <summary>
	/// Mirrors turnRight, moving 1.5 units left and pinning at -32.
	/// </summary>
	void turnLeft(float dis )
	{
		
		if(Player.isSleep)
		return ;
		
		if (dis>0.3f) {
			
			dis=0.3f;
		}
		
		transform.Rotate(0,(-dis - transform.rotation.y) * 1,0);
		
		transform.Translate(new Vector3(-dis*5,0,0));
		
		if(transform.position.x < -32){
			
			transform.position=new Vector3(-32,transform.position.y,transform.position.z);
			
			transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);
			
			if(Player.ratio>1.015f)
			{
				Player.ratio-=0.015f;
			}
		}
	}
	/// <summary>
	/// Reads accelerometer x and truncates it to two decimals, so 0.237 becomes 23 and then 0.23.
	/// It clamps to ±0.5, then scales by roto_Max, so roto lies between -22.5 and 22.5 degrees.
	/// </summary>
	void turn()
	{
		if(Player.isSleep)
		return;

		StartCoroutine ("Wait", 0.1f);
		
		_gravity=Input.acceleration.x;
		_gravity=(int)(_gravity*100);
		_gravity=_gravity/100;
		
		if(_gravity>0.5f)
		{
			_gravity=0.5f;
		}
		
		if(_gravity<-0.5f)
		{
			_gravity=-0.5f;
			
		}
		
		roto=_gravity*roto_Max;
		
		
		
		// Inside the road R_L steers. Outside it, the car is only eased straight, and the checks
		// below pin it back to the edge.
		if(transform.position.x>=-32&&transform.position.x<=32)
		{
			R_L();
		}
		else
		{
			transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);
		}
		
		if(transform.position.x<-32)
		{
			transform.position=new Vector3(-32,transform.position.y,transform.position.z);
			transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);
			
			if(Player.ratio>1.015f)
			{
				Player.ratio-=0.015f;
			}
		}
		else if(transform.position.x>32)
		{
			
			transform.position=new Vector3(32,transform.position.y,transform.position.z);
			
			transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);
			
			if(Player.ratio>1.015f)
			{
				Player.ratio-=0.015f;
			}
		}
	}
	
	public static IEnumerator Wait(float time)
	{
		
		yield return new WaitForSeconds(time);
		
	}
	
	/// <summary>
	/// At an edge it steers only when tilt points inward, meaning x × _gravity &lt; 0 (for example
	/// x 32 with tilt -0.3). This needs x to equal ±32 exactly, which the pinning in turn provides.
	/// Elsewhere a nearly straight car (|y| ≤ 0.1) turns toward roto. A car already turned against
	/// the tilt, or with zero tilt, straightens and drifts at 0.5 instead of Car_Rate.
	/// </summary>
	void R_L()
	{
		
		
		if(transform.position.x==-32 ||transform.position.x==32)
		{
			
			
			if(transform.position.x*_gravity<0)
			{
				
				
				transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0, roto*2, 0), Time.deltaTime*5);
				
				// The sideways move is roto × deltaTime × 8 along the car's right axis, so roto 9
				// at 60 fps moves 1.2 units.
				transform.position+=transform.right*roto*Time.deltaTime*Car_Rate;
				
				
			}
			
			
			else if(transform.position.x*_gravity >=0)
			{
				transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*3);
				
			}
			
		}
		else if(transform.position.x >-32 || transform.position.x <32)
		{
			
			if (transform.rotation.y>=-0.1f && transform.rotation.y <= 0.1f)
			{
				
				
				transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0, roto*2, 0), Time.deltaTime*5);
				
				transform.position+=transform.right*roto*Time.deltaTime*Car_Rate;
				
			}
			
			else if(transform.rotation.y>0.1f)
			{
				
				if(Controller._gravity<=0)
				{
					
					transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*3);
					
					transform.position+=transform.right*roto*Time.deltaTime*0.5f;
				}
				
				else if(Controller._gravity>0)
				{
					
					transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0, roto*2, 0), Time.deltaTime*5);
					
					transform.position+=transform.right*roto*Time.deltaTime*Car_Rate;
					
				}
				
			}
			else if(transform.rotation.y < -0.1f)
			{
				
				if(Controller._gravity>=0)
				{
					
					transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*3);
					
					transform.position+=transform.right*roto*Time.deltaTime*0.5f;
					
				}
				
				else if(Controller._gravity<0)
				{
					
					transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(0, roto*2, 0), Time.deltaTime*5);
					
					transform.position+=transform.right*roto*Time.deltaTime*Car_Rate;
					
				}
				
			}
			
		}
		
	}

}
