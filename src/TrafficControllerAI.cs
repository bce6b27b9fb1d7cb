using UnityEngine;

public class TrafficControllerAI : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider Hit)
	{
		// The comparison is case-sensitive, so only the exact tag "car" matches.
		if(Hit.gameObject.tag =="car")
		{
		}
	}

	void OnTriggerExit(Collider ExitHit)
	{
		if(ExitHit.gameObject.tag =="car")
		{
		}
	}
}
