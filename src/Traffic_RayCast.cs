using UnityEngine;

/// <summary>
/// Casts a 10-unit ray along the object's local forward axis and reports whether the first thing it
/// hits carries the configured tag.
/// </summary>
public class Traffic_RayCast : MonoBehaviour {

	public string tag;
	// Update is called once per frame
	void Update () {
		if(CheckForHit())
		{
		}

	}

	public bool CheckForHit()
	{
		RaycastHit hit;
		Vector3 fwd = this.gameObject.transform.TransformDirection(new Vector3(0, 0, 1));
		Debug.DrawRay(this.gameObject.transform.position, fwd * 10, Color.red);

		if (Physics.Raycast (this.gameObject.transform.position, fwd,out hit, 10))
		{
			if (hit.transform.tag ==  tag)
			{
				Debug.Log("Close to enemy");
				return true;
			}
		}
		return false;
	}

}
