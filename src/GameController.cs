/*
 * Runs the gameplay UI. Start resets "timeUp", then shows the tutorial on the first run and saves
 * "tutorial" as 1, or shows the objective dialogue on later runs. Help and pause freeze play by
 * setting Time.timeScale to 0, and their close buttons set it back to 1. Level completion and
 * failure hide the canvases, then after a delay write the outcome to "LevelEnd" and load that
 * scene. Horn playback is gated so that clips do not overlap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameController : MonoBehaviour {
	
	public GameObject MainCanves ;
	public GameObject PauseDialogue;
	public GameObject ObjectiveDialouge ;
	public GameObject FailDialouge;
	public GameObject Toturial;
	public GameObject Timeee;
	public GameObject Timebar;
	public GameObject camraswitcher;

	public Camera_Views[] Active_Bus_For_CamraView;

	private Camera_Views Current_Bus;

	public GameObject[] Cams_view;

	public AudioClip ClickSound;

	public AudioClip music;


	public GameObject Help_Dialogue_;
	public GameObject GeneralCanvas;
	public GameObject Ui_canvas;


	public GameObject[] Ui_canvas_items;






	private AudioSource self_audiosource;
	/// <summary>
	/// This is false while a horn clip plays and becomes true again after the clip's length.
	/// </summary>
	private bool horn_sound_bool = true;


	void Start () {
	
		// "timeUp" is reset to 0 each time this scene starts.
		PlayerPrefs.SetInt("timeUp" , 0);
		PlayerPrefs.Save();
		if(PlayerPrefs.GetInt("tutorial") == 1){
		
		Toturial.SetActive(false);
		ObjectiveDialouge.SetActive(true);
		MainCanves.SetActive(false);
		}else{
		
		Toturial.SetActive(true);
		ObjectiveDialouge.SetActive(false);
		PlayerPrefs.SetInt("tutorial",1);
		PlayerPrefs.Save();
		
		}

		// self_audiosource stays null when this object has no AudioSource. Play_horn_sound checks
		// it before use.
		if(GetComponent<AudioSource>()){
			self_audiosource = GetComponent<AudioSource>();
		}

	}
	
	public void TutorialCancel_Button_Click(){
	
	ObjectiveDialouge.SetActive(true);
	Toturial.SetActive(false);
	
	}



	public void Help_Dialogue(){

		Help_Dialogue_.SetActive(true);
		// A time scale of 0 halts physics and WaitForSeconds coroutines until Help_Ok_Button_Click
		// sets it to 1.
		Time.timeScale = 0;

	}

	public void Help_Ok_Button_Click(){

		Help_Dialogue_.SetActive(false);
		Time.timeScale = 1;

	}
	
	
	
	public void ObjectiveDialogueOk_Button_Click(){
	
	
	MainCanves.SetActive(true);
	ObjectiveDialouge.SetActive(false);

	Ui_canvas.SetActive(true);
	
	}
	
	
	
	public void PauseBtn(){
		
		Time.timeScale = 0;
		PauseDialogue.SetActive(true);
		// The Timer on Timeee is disabled while paused and re-enabled by ResumeBtn.
		Timeee.GetComponent<Timer>().enabled = false;
		self_audiosource.PlayOneShot(ClickSound);
	    AdNetwork.Game_Over_Pause_Ads();
		
		
	}
	
	public void ResumeBtn(){
		
		Time.timeScale = 1;
		PauseDialogue.SetActive(false);
		Timeee.GetComponent<Timer>().enabled = true;
		self_audiosource.PlayOneShot(ClickSound);
		
	}
	
	public void HomeBtn(){
	self_audiosource.PlayOneShot(ClickSound);
	// Time.timeScale is global and carries across scene loads, so it is restored before loading.
	Time.timeScale = 1;
	Application.LoadLevel("Home");
	}
	
	
	
	public void RestartBtn(){
	
		self_audiosource.PlayOneShot(ClickSound);
	Time.timeScale = 1;
	Application.LoadLevel("GamePlay");
	
	}
	
	
	public void  NextObjective_Message_Display(){
	
	ObjectiveDialouge.SetActive(true);
	// This relies on the dialogue's child order. Child 1 is hidden and the text of child 0's
	// second child is replaced, and the message hides again after 3 s.
	ObjectiveDialouge.transform.GetChild(1).gameObject.SetActive(false);
	ObjectiveDialouge.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "    -> Drive Train To Next Station!!!";
	StartCoroutine(Delay_for_Message());
	
	}
	
	IEnumerator Delay_for_Message(){
	
	yield return new WaitForSeconds(3);
	
	ObjectiveDialouge.SetActive(false);
	
	}
	
	
	
	public void LevelCompleted(){
      

		Ui_canvas.SetActive(false);
	  MainCanves.SetActive(false);
      GeneralCanvas.SetActive(false);
      
      // Completion waits 4 s and writes "complete", while LevelFailed waits 2 s and writes
      // "GameOver". Both use the same "LevelEnd" key before loading that scene.
      StartCoroutine(LevelCompleteDelay());
      
      
    }
    
    public void LevelFailed(){
      
      Ui_canvas.SetActive(false);
      MainCanves.SetActive(false);
      GeneralCanvas.SetActive(false);
      FailDialouge.SetActive(true);
      
      StartCoroutine(Delay());
      
      
		}
		
		IEnumerator Delay(){

			yield return new WaitForSeconds(2);
			PlayerPrefs.SetString("LevelEnd","GameOver");
	   		 PlayerPrefs.Save();
	   		Application.LoadLevel("LevelEnd");

		}
		IEnumerator LevelCompleteDelay(){

			yield return new WaitForSeconds(4);

			 PlayerPrefs.SetString("LevelEnd","complete");
	   		 PlayerPrefs.Save();
			 Application.LoadLevel("LevelEnd");


		}


	
	
	public void PlayMusic(){

			Camera.main.GetComponent<AudioSource>().PlayOneShot(music);
	
	}


	//PLay horn Sound

	public void Play_horn_sound(AudioClip audio){
			
		// A horn plays only when the source exists, the clip differs from the source's own clip,
		// and no horn is mid-play. For example, a 2.5 s clip blocks further horns for 2.5 s.
		if(self_audiosource && self_audiosource.clip != audio && horn_sound_bool){

			self_audiosource.PlayOneShot(audio);
			horn_sound_bool = false;
			StartCoroutine(delay_for_hor_sound(audio.length));
		
		}

	}


	IEnumerator delay_for_hor_sound(float time){

			yield return new WaitForSeconds(time);
			horn_sound_bool = true;

	}


	//Ui_canvas_manage

	
	public void Manage_Ui_Canvas_Items(bool val){

		foreach(GameObject Items in Ui_canvas_items){

				// Null entries are skipped, so the array may have empty slots.
				if(Items){
					Items.SetActive(val);
				}

		}


	}
}
