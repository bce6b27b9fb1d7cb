/*
 * When this object is named "Drop", its children play a walk animation, the main canvas hides, and
 * the children are hidden after 5 s. The saved "Level" then picks the outcome. Levels 2 and 3 end
 * the mission: a "Mission Completed" strip appears at 4 s and "LevelEnd" loads at 10 s. Levels 4
 * to 10 activate one next target.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DropObjective : MonoBehaviour {

	public GameObject[] nexttarget;
	public GameObject slider;
	public bool isLastObjective;
	
	public GameObject MainCanvas;
	
	
	void Start () {
	
	if(gameObject.name.Equals("Drop")){
	
	foreach (Transform child in gameObject.transform) {
      child.gameObject.GetComponent<Animation>().Play("Move_Walk225");    
      
      MainCanvas.SetActive(false);
      // A separate DelayDrop is started for each child, and each one hides all the children.
      StartCoroutine(DelayDrop());
      
    
      
      }
      
       // Levels 4 to 10 map to nexttarget[Level - 4], so Level 7 turns on nexttarget[3] and Level
       // 10 needs at least 7 entries. Any other level activates nothing.
       if(nexttarget != null){
      
      
      if(PlayerPrefs.GetInt("Level") == 2){
      
      nexttarget = null;
      MainCanvas.SetActive(false);
      StartCoroutine(LevelComplete());
      StartCoroutine(LoadLEvel());
      
			}else if(PlayerPrefs.GetInt("Level") == 3){
		
		nexttarget = null;
      MainCanvas.SetActive(false);
      StartCoroutine(LevelComplete());
      StartCoroutine(LoadLEvel());
		
	   		}else if(PlayerPrefs.GetInt("Level") == 4){
	   
	   		nexttarget[0].gameObject.SetActive(true);
	   		
	    		}else if(PlayerPrefs.GetInt("Level") == 5){
	    		
	    		nexttarget[1].gameObject.SetActive(true);
	  
		    
		    		}else if(PlayerPrefs.GetInt("Level") == 6){
		    
		    		nexttarget[2].gameObject.SetActive(true);
		    		
		    			}else if(PlayerPrefs.GetInt("Level") == 7){
		    		
		    			nexttarget[3].gameObject.SetActive(true);
		    
			    
			    			}else if(PlayerPrefs.GetInt("Level") == 8){
			    		
			   				 nexttarget[4].gameObject.SetActive(true);
		   
			    				
			    					}else if(PlayerPrefs.GetInt("Level") == 9){
			   			 		
			    						nexttarget[5].gameObject.SetActive(true);
			    
				    						
					    						}else if(PlayerPrefs.GetInt("Level") == 10){
					    					
						    						nexttarget[6].gameObject.SetActive(true);
						    		
						    					}
	}else{
	
	Debug.Log("Nothing");
	
	}
	
	
	
	}

	}
	
	
	
	
	
	void Update () {
		
		
	}
	
	IEnumerator DelayDrop(){
	
	 yield return new WaitForSeconds(5);
	 
	 foreach(Transform child in this.gameObject.transform){
	 
			child.gameObject.SetActive(false);
	 
	 }
	}
	
	/// <summary>
	/// This runs alongside LoadLEvel, both timed from Start, so the strip shows 6 s before the
	/// scene change.
	/// </summary>
	IEnumerator LevelComplete(){
	
	yield return new WaitForSeconds(4);
	
	 MainCanvas.SetActive(false);
	 // This looks up "ObjectiveStrip" by name, and its first child must carry a Text component.
	 GameObject.Find("ObjectiveStrip").GetComponent<Animation>().Play();
	 GameObject.Find("ObjectiveStrip").transform.GetChild(0).GetComponent<Text>().text = "            Mission Completed";
	
	}
	
	IEnumerator LoadLEvel(){
	
	yield return new WaitForSeconds(10);
	
	Application.LoadLevel("LevelEnd");
	
	
	}
	
	
}
