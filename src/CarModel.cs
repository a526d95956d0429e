/*
 * Holds one car's data; the stats and price are strings that SelectCarUI parses with int.Parse.
 */
using UnityEngine;

public class CarModel{
	public string carName = string.Empty;
	public string life = string.Empty;
	public string aSpeed = string.Empty;
	public string maxSpeed = string.Empty;
	public string control = string.Empty;
	public string price = string.Empty;
	public bool unLock;
}
