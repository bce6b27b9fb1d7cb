/*
 * Ties a UI slider to the speed of whichever train is active, and counts up a distance display at
 * a pace set by the slider. Start picks the active train, then each frame Update reads the slider
 * and pushes the scaled speed to that train's waypoint children. Distance_ runs one timed
 * coroutine at a time, using the distance_bool flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SliderController : MonoBehaviour {

	public float SliderValue;
	public Slider SliderObject;
	public float TrainSpeed;
	public Camera_Views[] AllTrain; 
	private GameObject CurrentActiveTrain;
	private float Current_Speed;
	private int distance_travelled;
	private int total_distance;
	private float  value_in_hand;
	private bool distance_bool=true;
	public Text Distance_traveled_text;

	// Use this for initialization
	void Start () {
	
		// If more than one train is active, the last active one in the array wins, because later
		// matches overwrite earlier ones.
		for(int i=0;i<AllTrain.Length;i++)
		{
			if(AllTrain[i].gameObject.activeInHierarchy)
			{

				CurrentActiveTrain = AllTrain[i].gameObject;
				Current_Speed = AllTrain[i].TrainSpeed;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {

		SliderValue = SliderObject.value;
		ActiveTrain ();
	}

	public void ActiveTrain()
	{
		foreach(Transform waypoint in CurrentActiveTrain.transform)
		{
			// Speed is the train's base speed scaled by the slider, so a slider at 0.5 halves it.
			waypoint.GetComponent<WayPath>().speed=SliderValue*Current_Speed;

		}
	}

	IEnumerator distance_check(float time)
	{
		yield return new WaitForSeconds(time);
		distance_travelled += 1;
		Distance_traveled_text.text = distance_travelled.ToString ();
		// Reopens the gate so the next Distance_ call can start another count.
		distance_bool = true;
	}

	public void Distance_()
	{
		// A higher slider gives a shorter wait: with maxValue 1, value 1 gives 0.1 and a 0.6 s
		// tick, while value 0.5 gives 0.6 and a 3.6 s tick.
		value_in_hand = SliderObject.maxValue + 0.1f - SliderObject.value;

		if(distance_bool && SliderObject.value > 0.1)
		{
			StartCoroutine (distance_check (value_in_hand * 6));
			distance_bool = false;
		}
	}
}
