/*
 * Shows the frame rate in a GUI text object named Debug every half second, and print writes any
 * text there.
 */
using UnityEngine;

public class Console : MonoBehaviour
{
	private GameObject _gameObejct;
	private static float frames;
	private static float timeleft;
	private static float accum = 0;

	void Start()
	{

	}

	void Update()
	{
		printFrame();
	}

	public static void print(string log)
	{
		if(GameObject.Find("Debug"))
		{
			GameObject.Find("Debug").guiText.text=log;
		}
	}

	public static float printFrame()
	{
		float fps=0;
		timeleft-=Time.deltaTime;
		// This sums per-frame rates scaled by timeScale, so frames at 50 and 70 fps average 60.
		accum+=Time.timeScale/Time.deltaTime;
		frames++;

		// timeleft starts at 0, so the first call reports a one-frame figure. Calls that do not
		// report return 0.
		if(timeleft<=0)
		{
			fps=accum/frames;
			if(GameObject.Find("Debug"))
			{
				GameObject.Find("Debug").guiText.text=""+fps.ToString("f2");
			}
			timeleft=0.5f;
			accum=0;
			frames=0;
		}

		return fps;
	}
}
