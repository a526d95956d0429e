/*
 * Static store for the car table and a loaded flag. init asks GameConfig for the config only while
 * carData is still null, and carIsUnlocked returns a car's unLock flag, treating a null slot as
 * locked.
 */
using UnityEngine;
using System.Xml;

public class AssetsManager : MonoBehaviour {
	public static CarModel[] carData;
	public static bool isLoad;
	public static XmlDocument xml;
	
	private static string xmlPath = "/StreamingAssets";
	private static string xmlName = "/Config.xml";
	
	private static int MAX_TOP_NUM = 5;
	
	public static void init() {
		if (carData == null) {
			GameConfig.getConfig();
			isLoad = true;
		}
	}
	
	public static bool carIsUnlocked(int index) {
		CarModel car = carData[index];
		if (car == null) return false;
		
		return car.unLock;
	} 
    
}
