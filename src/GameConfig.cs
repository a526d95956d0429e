/*
 * Keeps the high-score table and the car list in PlayerPrefs. checkTop loads the stored scores,
 * creating eight zeros on first use, slots the new score into the top five and saves those five.
 * getLocalConfig writes the built-in car strings once, then parses the stored ones into
 * AssetsManager.carData. unlockCar marks the car at CarShower.selecetIndex unlocked, both in
 * memory and in storage.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameConfig : MonoBehaviour
{
	/// <summary>
	/// Each entry reads name|maxSpeed|aSpeed|control|life|price|unlocked, split on '|'. Only car1
	/// starts unlocked.
	/// </summary>
	static string[] localData={
								"car1|1|1|1|1|0|1",
			  					"car2|2|1|1|1|50|0",	
			  					"car3|3|2|1|1|100|0",
			 					"car4|2|2|2|2|200|0",
			  					"car5|3|3|2|2|400|0",
			  					"car6|4|3|3|2|700|0",
			  					"car7|3|3|3|3|800|0",
			  					"car8|3|4|4|3|1000|0"
												};

  	public static string version = "zh_1.0";
	static string[] ConfigInfo;
	
	static List<int> topList;
	static int[] scoreList;
	
	public static  List<int> checkTop(int score){
		topList=new List<int>();

		if(!PlayerPrefs.HasKey("topNum"))
		{
			PlayerPrefs.SetInt("topNum",8);

			// topNum is stored as 8, so the first call saves top0 to top7 as zero.
			for(int i=PlayerPrefs.GetInt("topNum"),j=0;j<i;j++)
			{
				PlayerPrefs.SetInt("top"+j,0);
				topList.Add(PlayerPrefs.GetInt("top"+j));
			}
		}else
		{
			for(int i=PlayerPrefs.GetInt("topNum"),j=0;j<i;j++)
			{
				topList.Add(PlayerPrefs.GetInt("top"+j));
			}
		}

		SortScore(score);

		// lastScore is saved only for scores above zero.
		if(score>0)
		{
			PlayerPrefs.SetInt("lastScore",score);
		}


		return topList;
	}

	/// <summary>
	/// Inserts the score before the first of the top five it beats. With 90, 70, 50, 30, 10, a
	/// score of 60 goes in at index 2. Only indexes 0 to 4 are saved, so the entry pushed out drops
	/// off. A score not above topList[4] is not inserted. The list must hold at least five entries.
	/// </summary>
	static List<int> SortScore(int _score)
	{
		if(_score>topList[0]){
			topList.Insert(0,_score);	
		}else if(_score>topList[1]&&_score<=topList[0])
		{
			topList.Insert(1,_score);
		}
		else if(_score>topList[2]&&_score<=topList[1])
		{
			topList.Insert(2,_score);
		}
		else if(_score>topList[3]&&_score<=topList[2])
		{
			topList.Insert(3,_score);
		}
		else if(_score>topList[4]&&_score<=topList[3])
		{
			topList.Insert(4,_score);
		}

		PlayerPrefs.SetInt("top0",topList[0]);
		PlayerPrefs.SetInt("top1",topList[1]);
		PlayerPrefs.SetInt("top2",topList[2]);
		PlayerPrefs.SetInt("top3",topList[3]);
		PlayerPrefs.SetInt("top4",topList[4]);

		return topList;
			
	}
	public static string[] getConfig()
	{
		
		// ConfigInfo becomes an empty array on the first call, so later calls skip loading.
		// getLocalConfig fills AssetsManager.carData, not ConfigInfo.
		if(ConfigInfo==null)
		{
			ConfigInfo=new string[0];
			getLocalConfig();
		}
		
		return ConfigInfo;
	}
	
	
	public static void getLocalConfig()
	{

		if(PlayerPrefs.HasKey("FirstWrite"))
		{
			// Size 9 leaves index 0 empty. Car i reads key CarModel i into index i, for i from 1
			// to 8, and falls back to the built-in string if the key is missing.
			AssetsManager.carData=new CarModel[9];
			for(int i=1;i<localData.Length +1;i++)
			{
				
				string _str=PlayerPrefs.GetString("CarModel"+i,localData[i-1]);

				string [] _strArr=_str.Split("|"[0]);
				CarModel _data =new CarModel();
				
				_data.carName=_strArr[0];
				_data.maxSpeed=_strArr[1];
				_data.aSpeed=_strArr[2];
				_data.control=_strArr[3];
				_data.life=_strArr[4];
				_data.price=_strArr[5];
				print("CAR.PRICE"+i+":"+_data.price);
				_data.unLock=_strArr[6]=="1"?true:false;
				
				AssetsManager.carData[i]=_data;
			}
		}
		else
		{
			PlayerPrefs.SetString("FirstWrite","1");
			for(int i=0;i<localData.Length;i++)
			{
				PlayerPrefs.SetString("CarModel"+(i+1),localData[i]);
				Debug.Log("localData["+i+"]:"+localData[i]);
			}
			// Once the keys are written, the recursive call takes the FirstWrite branch and parses
			// them.
			getLocalConfig();
		}
	}
	
	
	
	public static void unlockCar()
	{
		CarModel _car=AssetsManager.carData[CarShower.selecetIndex];
		_car.unLock=true;
		AssetsManager.carData[CarShower.selecetIndex]=_car;
		
		// selecetIndex counts from 1 like carData, while localData counts from 0, hence the minus
		// one.
		string _data=localData[CarShower.selecetIndex-1];
		string[] _dataArr=_data.Split("|"[0]);
		_dataArr[6]="1";

		// The string is rebuilt from localData with the flag set to 1 and saved under the same
		// key, and then the selection UI is refreshed.
		string newData=_dataArr[0]+'|'+_dataArr[1]+'|'+_dataArr[2]+'|'+_dataArr[3]+'|'+_dataArr[4]+'|'+_dataArr[5]+'|'+_dataArr[6];
		localData[CarShower.selecetIndex-1]=newData;
		PlayerPrefs.SetString("CarModel"+CarShower.selecetIndex,localData[CarShower.selecetIndex-1]);
		SelectCarUI.instance.changeSelect();
	}
	
	public static void QuitGame()
	{
		Application.Quit();
	}
}
