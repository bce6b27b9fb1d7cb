/*
 * Lets the player step through a row of train views, one active at a time, and start play with the
 * chosen index saved under "SelectedCArs". Start unlocks the red and yellow trains once the saved
 * "unlocking_no_pref" count is high enough. Next_SwitchCar and Previous_SwitchCar change
 * CurrentcarIndex, hide both lock dialogues, then call Lock_Btn_State to decide whether the lock
 * button shows. Play_Btn_Selection and LockDialogue_Btn read the same lock keys by index.
 */
using UnityEngine;

public class CarSelectionScript1 : MonoBehaviour {

	public GameObject[] CarSelectionCamra;
	/// <summary>
	/// Indexes CarSelectionCamra. Start sets it to 0, Next_SwitchCar wraps past the end back to 0,
	/// and Previous_SwitchCar stops at 0.
	/// </summary>
	private int CurrentcarIndex ;
	public GameObject Loading_image;
	public GameObject ObjectiveDialogue;
	public GameObject MainCanves;
	public GameObject Btn1;
	public GameObject Btn2;
	public GameObject Dailouge;
	public GameObject Dialouge2 ;
	public GameObject LockDialogues_Btn;
	
	void Start () {
	
	CurrentcarIndex = 0;
		
	// This is the same as ">= 3". A count of 4 unlocks only the red train, and 6 or more also
	// unlocks the yellow one.
	if(PlayerPrefs.GetInt("unlocking_no_pref")==3||PlayerPrefs.GetInt("unlocking_no_pref") > 3){
   PlayerPrefs.SetString("RedTrain_Lock","Unlocked");
   PlayerPrefs.Save();
   LockDialogues_Btn.SetActive(false);
   }
   
   if(PlayerPrefs.GetInt("unlocking_no_pref")==6 || PlayerPrefs.GetInt("unlocking_no_pref") > 6 ){
   PlayerPrefs.SetString("YellowTrain_Lock","Unlocked");
   PlayerPrefs.Save();
   LockDialogues_Btn.SetActive(false);
   }
		
	}
	
	
	
	public void Next_SwitchCar(){
	
		// The index is raised before the bounds check. With Length 3, index 2 becomes 3, so the
		// else branch turns every entry off and restarts at 0.
		CurrentcarIndex++;
		
		if(CurrentcarIndex < CarSelectionCamra.Length)
		{
		CarSelectionCamra[CurrentcarIndex].gameObject.SetActive(true);
		CarSelectionCamra[CurrentcarIndex -1].gameObject.SetActive(false);
		Dailouge.SetActive(false);
		Dialouge2.SetActive(false);
		// The button is hidden first, so Lock_Btn_State only has to turn it back on for a locked
		// train.
		LockDialogues_Btn.SetActive(false);
		Lock_Btn_State();
		}else{
		
		for(int i = 0; i < CarSelectionCamra.Length ; i++){
		
		    CarSelectionCamra[i].gameObject.SetActive(false);
		
		}
		CurrentcarIndex = 0;
		CarSelectionCamra[CurrentcarIndex].gameObject.SetActive(true);
		Dailouge.SetActive(false);
		Dialouge2.SetActive(false);
		LockDialogues_Btn.SetActive(false);
		Lock_Btn_State();
			
			}
		Debug.Log("naaaaaa"+CarSelectionCamra[CurrentcarIndex].gameObject.name);
		
	}
	
	public void Previous_SwitchCar() {
	
	   		// There is no wrap at the low end, so pressing Previous at index 0 does nothing.
	   		if(CurrentcarIndex > 0 )
		{
		
		CurrentcarIndex--;
		CarSelectionCamra[CurrentcarIndex].gameObject.SetActive(true);
		CarSelectionCamra[CurrentcarIndex + 1].gameObject.SetActive(false);
		
		
		Debug.Log("jhghjk"+CurrentcarIndex);
		Dailouge.SetActive(false);
		Dialouge2.SetActive(false);
		LockDialogues_Btn.SetActive(false);
		Lock_Btn_State();
		
			
		}
		
	}
	
	public void Lock_Btn_State(){
	
		// This picks by GameObject name, not by index. Only entries named "YalloTrain" or
		// "RedTrain" can show the lock button, and any other name leaves it as the caller set it.
		switch(CarSelectionCamra[CurrentcarIndex].gameObject.name)
				{
				     case "YalloTrain":
					
						if(PlayerPrefs.GetString("YellowTrain_Lock") != "Unlocked")
						{
						    LockDialogues_Btn.SetActive(true);
						}else{
						    LockDialogues_Btn.SetActive(false);
						}
					break;
					case "RedTrain":
					
						if(PlayerPrefs.GetString("RedTrain_Lock") !=  "Unlocked")
						{
						     LockDialogues_Btn.SetActive(true);
						}
						else{
						     LockDialogues_Btn.SetActive(false);
						}
				break;
				}
	
	}
	
	public void Play_Btn_Selection(){
		
		// Index 0 is always playable. Index 1 needs "RedTrain_Lock" and index 2 needs
		// "YellowTrain_Lock" to equal "Unlocked". Any other index does nothing.
		switch(CurrentcarIndex )
					{
						
						case 0 :
						   	PlayerPrefs.SetInt("SelectedCArs",CurrentcarIndex);
							PlayerPrefs.Save();
							// Only the index 0 branch turns on Loading_image before loading.
							Loading_image.SetActive(true);
							MainCanves.SetActive(false);
							Application.LoadLevel("LevelSelection");
						break;
						
						case 1 :
							if(PlayerPrefs.GetString("RedTrain_Lock").Equals("Unlocked")){
							PlayerPrefs.SetInt("SelectedCArs",CurrentcarIndex);
							PlayerPrefs.Save();
							MainCanves.SetActive(false);
							Application.LoadLevel("LevelSelection");
							}else{
							Dailouge.SetActive(true);
							}
							
						break;
						
						case 2 :
						if(PlayerPrefs.GetString("YellowTrain_Lock").Equals("Unlocked")){
						PlayerPrefs.SetInt("SelectedCArs",CurrentcarIndex);
						PlayerPrefs.Save();
						MainCanves.SetActive(false);
						Application.LoadLevel("LevelSelection");
						}else{
						    Dialouge2.SetActive(true);
						    
						}
						
					break;
					
					}
		
	}
	
	public void Goes_Free_Mode(){
	
	  Application.LoadLevel("FreeMode");
	  Loading_image.SetActive(true);
	
	}
	
	public void Goes_Career_Mode(){
	
	  Application.LoadLevel("SceneChooseScreen");
	  Loading_image.SetActive(true);
	
	}
	
	/// <summary>
	/// Reads the same "_Lock" keys as Start and Play_Btn_Selection.
	/// </summary>
	public void LockDialogue_Btn(){
	
	    // Only indices 1 and 2 have a dialogue. When the train is already unlocked, neither branch
	    // does anything.
	    if(CurrentcarIndex == 1){
		
		 if(PlayerPrefs.GetString("RedTrain_Lock").Equals("Unlocked")){
		
		}else{
		    
		    Dailouge.SetActive(true);
		}
	
	    }else if(CurrentcarIndex == 2){
		
		      if(PlayerPrefs.GetString("YellowTrain_Lock").Equals("Unlocked")){
		
		}
		else{
		    
		    Dialouge2.SetActive(true);
		}
		
		}
     
	
	}
	
	public void Cancel_Btn(){
	
	    // Both dialogues are hidden whichever train is current.
	    Dailouge.SetActive(false);
	    Dialouge2.SetActive(false);
	
	}
	
	
}
