/*
 * Logs two saved integers keyed by this object's name at startup.
 */
using UnityEngine;

public class CashManager : MonoBehaviour {
   public GameObject Unlocking_Image;
	void Start () {
	
	Debug.Log("ok_"+PlayerPrefs.GetInt(gameObject.name+"__Text_Cash"));
	Debug.Log("ok"+PlayerPrefs.GetInt(gameObject.name));
	
	}

}
