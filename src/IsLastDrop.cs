/*
 * Ends the mission when this object is named "Drop". The main canvas is hidden. For each child it
 * plays the walk animation and starts three timers: hide the children at 5 s, show the "Mission
 * Completed" strip at 4 s and load "LevelEnd" at 10 s. With several children, each timer runs once
 * per child.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class IsLastDrop : MonoBehaviour {

	public GameObject MainCanvas;
	
	void Start () {
	
	Debug.Log("Completed");
	
	if(gameObject.name.Equals("Drop")){
	
	foreach (Transform child in gameObject.transform) {
    
      MainCanvas.SetActive(false);
      child.gameObject.GetComponent<Animation>().Play("Move_Walk225");
      StartCoroutine(DelayDrop());
      StartCoroutine(LevelComplete());
      StartCoroutine(LoadLEvel());
      }
	
	
	}
}
	
	
	
	IEnumerator DelayDrop(){
	
	 yield return new WaitForSeconds(5);
	 
	 foreach(Transform child in this.gameObject.transform){
	 
			child.gameObject.SetActive(false);
	 
	 }
	}
	
	IEnumerator LevelComplete(){
	
	yield return new WaitForSeconds(4);
	

	MainCanvas.SetActive(false);
	 GameObject.Find("ObjectiveStrip").GetComponent<Animation>().Play();
	 GameObject.Find("ObjectiveStrip").transform.GetChild(0).GetComponent<Text>().text = "            Mission Completed";
	
	}
	
	IEnumerator LoadLEvel(){
	
	yield return new WaitForSeconds(10);
	
	Application.LoadLevel("LevelEnd");
	
	
	}
	
	
}
