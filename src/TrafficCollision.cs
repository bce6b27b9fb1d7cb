/*
 * Reacts when an object named "Buss" hits this one by reporting a failed level and, at most once
 * every four seconds, vibrating and playing the crash sound.
 */
using UnityEngine;
using System.Collections;

public class TrafficCollision : MonoBehaviour {
	public AudioClip crashSound;
	private bool delay = true;

	// Use this for initialization
	void Start () {
		delay = true;
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name.Equals("Buss"))
		{
			if(this.gameObject.name.Equals("waterPlane"))
			{
				Debug.Log("water Collision");
			}
			else
			{
				Debug.Log("Traffic"+col.gameObject.name);
				this.gameObject.GetComponent<Animation>().Stop();
				Debug.Log("Traffic"+col.gameObject.name);
			}
			// LevelFailed is sent on every hit, outside the four-second gate.
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("LevelFailed");
			if(delay)
			{
				Handheld.Vibrate();
				delay=false;
				StartCoroutine(Delay());
				col.gameObject.GetComponent<AudioSource>().PlayOneShot(crashSound);
			}

		}
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(4.0f);
		delay=true;
	}

}
