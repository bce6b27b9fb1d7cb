/*
 * Keeps the saved coin total "TotalCoins" and runs the unlock dialogue for purchasable items. A
 * caller must pass the item to HidingObject_Name first. UnlockItem then opens the dialogue with a
 * price. Unlock_Button spends coins, hides the item's lock images and saves its status keys. The
 * video path goes Show_Rewarded_VideoAd, then WatchRewardedVideo_Ad asks All_Ads_Manager to play,
 * and the result comes back through Rewarding_Player. Current_Purchasing_Obj and RequiredAmount
 * carry state between these calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class CurrentCash : MonoBehaviour {
	
	public Text Cash_Text;
	public Text Coins_dnor_Text;
	/// <summary>
	/// This is only a seed value. It is written to "TotalCoins" on the first run and not read
	/// afterwards.
	/// </summary>
	public float Current_Cash;
	public GameObject UnlockDialogue;
	public Text Coin_Text_Dialogue;
	public GameObject Unlocked_;
	public GameObject NotEnoughCash_;
	public GameObject Success_;
	public GameObject WatchVideoDialogue;
	public GameObject NoVideoDialogue;
	public All_Ads_Manager All_ads;
	
	private Items_ Current_Purchasing_Obj;
	private float RequiredAmount;
	
	void Start () {
	
	// The "First__Time_Cash" flag makes the seeding happen once, so later runs keep the saved
	// total.
	if(PlayerPrefs.GetInt("First__Time_Cash") != 1 )
	{
	PlayerPrefs.SetFloat("TotalCoins",Current_Cash);
	PlayerPrefs.SetInt("First__Time_Cash",1);
	PlayerPrefs.Save();
	}
	
	Cash_Text.text  = PlayerPrefs.GetFloat("TotalCoins").ToString();
	
	}
	
	public void UnlockItem(float RecieveAmount) {
	
        // This needs HidingObject_Name to have run first. When the item is inactive, the dialogue
        // stays closed and RequiredAmount keeps its earlier price.
        if(Current_Purchasing_Obj.gameObject.activeInHierarchy)
	    {
		    if(UnlockDialogue != null){
		        UnlockDialogue.SetActive(true);
		    }
		    Unlocked_.SetActive(true);
		    NotEnoughCash_.SetActive(false);
		    WatchVideoDialogue.SetActive(false);
		    Success_.SetActive(false);
		    NoVideoDialogue.SetActive(false);
		    RequiredAmount = RecieveAmount;
		    Coin_Text_Dialogue.text  = RequiredAmount.ToString();
	     }
		
	}
	
	
	public void HidingObject_Name(Items_ Current_Item_Obj) {
	
	    // A null argument is ignored, so the previously chosen item stays current.
	    if(Current_Item_Obj != null)
	    {
	        Current_Purchasing_Obj = Current_Item_Obj;
	    }
	
	}
	
	public void Unlock_Button() {
	
	// An equal amount is enough. For example, a total of 100 with a price of 100 leaves 0.
	if(RequiredAmount <= PlayerPrefs.GetFloat("TotalCoins")) {
	
	PlayerPrefs.SetFloat("TotalCoins",PlayerPrefs.GetFloat("TotalCoins") - RequiredAmount);
	PlayerPrefs.Save();
	Cash_Text.text  = PlayerPrefs.GetFloat("TotalCoins").ToString();
	
	
	
	if(Current_Purchasing_Obj.gameObject != null) {
	
	foreach(GameObject Lock_Image_Objs in Current_Purchasing_Obj.LockingChild_Images) {
	
	if(Lock_Image_Objs != null) {
	
	Lock_Image_Objs.SetActive(false);
	
	}
	
	}
	
	// The item's GameObject name is the key prefix. An item named "Bus" stores "Bus_Item_Cash" and
	// "Bus_Item_Status".
	PlayerPrefs.SetInt(Current_Purchasing_Obj.gameObject.name+"_Item_Cash",1);
	PlayerPrefs.SetInt(Current_Purchasing_Obj.gameObject.name+"_Item_Status",1);
	PlayerPrefs.Save();
	Current_Purchasing_Obj.Item_Status = true;
	
	}
	
	UnlockDialogue.SetActive(true);
	
	Unlocked_.SetActive(false);
	NotEnoughCash_.SetActive(false);
	WatchVideoDialogue.SetActive(false);
	NoVideoDialogue.SetActive(false);
	Success_.SetActive(true);
	
	
	}else {
	
	// Coins are left unchanged here, and only the NotEnoughCash_ panel shows.
	Unlocked_.SetActive(false);
	WatchVideoDialogue.SetActive(false);
	NoVideoDialogue.SetActive(false);
	NotEnoughCash_.SetActive(true);
	}
	
	ClickSound();
	}
	
	
	public void Cancel() {
	
	
	if(UnlockDialogue != null  ) {
	   UnlockDialogue.SetActive(false);
	}
	    // Unlocked_ is turned back on so the next opening starts on the unlock panel.
	    Unlocked_.SetActive(true);
		NotEnoughCash_.SetActive(false);
		Success_.SetActive(false);
		WatchVideoDialogue.SetActive(false);
		NoVideoDialogue.SetActive(false);
		ClickSound();
	}
	
	public void Show_Rewarded_VideoAd() {
	
	Unlocked_.SetActive(false);
	NotEnoughCash_.SetActive(false);
	Success_.SetActive(false);
	NoVideoDialogue.SetActive(false);
	WatchVideoDialogue.SetActive(true);
	
	}
	
	
	
	public void WatchRewardedVideo_Ad() {
		
		ClickSound();
		// A Unity object tests false when it is unassigned or destroyed, so no ad is requested
		// then.
		if(All_ads) {
	
	     All_ads.Play_Rewarded_Videos();
	
	}
		
	}
	
	public void Rewarding_Player(bool val) {
	
	            // When val is true the reward was earned. Items flagged Is_Get_Free_Coins_By_video
	            // add Free_Coins_Amount to the total instead of being unlocked, and other items
	            // are unlocked under a "_Item_video" key. When val is false, NoVideoDialogue is
	            // shown.
	            if(val) {
	
		       if(Current_Purchasing_Obj != null && Current_Purchasing_Obj.Is_Get_Free_Coins_By_video ) {
		       
		       PlayerPrefs.SetFloat("TotalCoins",PlayerPrefs.GetFloat("TotalCoins") + Current_Purchasing_Obj.Free_Coins_Amount);
	           PlayerPrefs.Save();
	           Cash_Text.text  = PlayerPrefs.GetFloat("TotalCoins").ToString();
		       
		       
		       
		        Unlocked_.SetActive(false);
		        NotEnoughCash_.SetActive(false);
		        Success_.SetActive(false);
		        WatchVideoDialogue.SetActive(false);
		        NoVideoDialogue.SetActive(false);
		        UnlockDialogue.SetActive(false);
		        // This shows the "+amount" text after a short delay, e.g. 50 gives "50+".
		        Manage_coins_donor(Current_Purchasing_Obj.Free_Coins_Amount);
		        Debug.Log("vall"+val);
		       
		       }else if(Current_Purchasing_Obj != null) {
		       
		       foreach(GameObject Lock_Image_Objs in Current_Purchasing_Obj.LockingChild_Images) {
	
	                       if(Lock_Image_Objs != null) {
	
	                       Lock_Image_Objs.SetActive(false);
	
	                       }
	
	              }
		       
		       PlayerPrefs.SetInt(Current_Purchasing_Obj.gameObject.name+"_Item_video",1);
	           PlayerPrefs.Save();
	           Current_Purchasing_Obj.Item_Status = true;
		       
		        Unlocked_.SetActive(false);
		        NotEnoughCash_.SetActive(false);
		        Success_.SetActive(false);
		        WatchVideoDialogue.SetActive(false);
		        NoVideoDialogue.SetActive(false);
		        UnlockDialogue.SetActive(false);
		        Debug.Log("vall"+val);
		       
		       }
		
		    }else {
	
	 
	Unlocked_.SetActive(false);
	NotEnoughCash_.SetActive(false);
	Success_.SetActive(false);
	WatchVideoDialogue.SetActive(false);
	UnlockDialogue.SetActive(false);
	NoVideoDialogue.SetActive(true);
	Debug.Log("no video");
     
    Debug.Log("vall-----"+val);
	
	
	}
	
	}
	
	
	public void ClickSound() {
	
	if(GetComponent<AudioSource>() != null) {
			GetComponent<AudioSource>().Play();
			}
	
	}
	
	public void Manage_coins_donor(float amount_) {
	
	  StartCoroutine(Manage_Coins_Donor_Anim(amount_));
	
	}
	
	IEnumerator Manage_Coins_Donor_Anim(float amount) {
	
	       // WaitForSeconds runs on scaled time, so this delay stalls while Time.timeScale is 0.
	       yield return new WaitForSeconds(0.3f);
	       if(Current_Purchasing_Obj) {
	       Coins_dnor_Text.text = amount.ToString()+"+";
	       }
	      Coins_dnor_Text.gameObject.SetActive(true);
	      Debug.Log("amount------"+amount);
	
	}
	
	
	public void Move_Down_Anim(RectTransform rect) {
	
	// The animation is stopped first so it cannot overwrite the position set next.
	rect.gameObject.GetComponent<Animation>().Stop();
	rect.anchoredPosition3D = new Vector3(0,-500,0);
	
	}
	
	
	
}
