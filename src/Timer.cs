/*
 * Runs a per-level countdown and shows it on this object's Text, then marks the level as over and
 * loads the LevelEnd scene when it hits zero. Start resets the end flags and picks the minutes.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour {
	private float minutes,seconds,miliseconds;

	// Use this for initialization
	void Start () {
		Time.timeScale=1;
		PlayerPrefs.SetString("LevelEnd", "");
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("timeUp", 0);
		PlayerPrefs.Save();
		switch(PlayerPrefs.GetInt("Level").ToString())
		{
		case "1":	
			minutes= 3;
			break;
		case "2":	
			minutes= 4;
			break;
		case "3":	
			minutes= 4;
			break;
		case "4":	
			minutes= 4;
			break;
		case "5":	
			minutes= 4;
			break;
		case "6":	
			minutes= 5;
			break;
		case "7":	
			minutes= 5;
			break;
		case "8":	
			minutes= 5;
			break;
		case "9":	
			minutes= 5;
			break;
		case "10":	minutes= 5;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// The miliseconds field runs from 100 down by deltaTime*100, so it empties about once per
		// real second and one second is taken off.
		if(miliseconds<=0)
		{
			if(seconds<=0)
			{
				// Starting at 3:00 with seconds and miliseconds at zero, the first frame rolls
				// straight to 2:59.
				minutes-=1;
				seconds=59;
			}
			else if(seconds>=0)
			{
				seconds-=1;
			}
			miliseconds=100;
		}
		miliseconds-=Time.deltaTime*100;

		this.gameObject.GetComponent<UnityEngine.UI.Text>().text=minutes.ToString()+" : "+seconds.ToString();

		if(minutes==0&&seconds==0)
		{
			PlayerPrefs.SetString("LevelEnd", "GameOver");
			PlayerPrefs.SetInt("timeUp",1);
			PlayerPrefs.Save();
			Application.LoadLevel("LevelEnd");
		}
	}

	IEnumerator TimesUp_Delay()
	{
		yield return new WaitForSeconds(3);
		PlayerPrefs.SetString("LevelEnd", "GameOver");
		PlayerPrefs.Save();
		Application.LoadLevel("LevelEnd");
	}
}
