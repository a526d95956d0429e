/*
 * Holds shared values: the player tag, the state codes compared with Player.gameState, speed
 * settings, and language folder prefixes.
 */
using UnityEngine;

public class Constant {

	public static string Player = "Player";	
	public static int State_Pause = 0;
	public static int State_Normal = 1;
	public static int State_Gameover = 2;
	public static int State_Ready = 3;
	public static int MaxSpeed = 250;
	public static int PLAYR_SPEED = 200;

	public static string ENGLISH = "en/";
	public static string CHINESE = "zh/";
	public static string CUR_LANGUAGE = ENGLISH;

}
