/*
 * Runs a vehicle selection screen. Next and Prev step an index through All_Items, show the
 * matching item and its button group, and point a SmoothFollow camera at that item's child tagged
 * "view". Play saves the selected item's name and index to PlayerPrefs when its Items_ button
 * reports it as available, then loads the level selection scene after a short delay and an
 * interstitial call. If the item is not available, Play passes the click to that button instead.
 * The remaining buttons load the Levels or Home scenes, and two static flags record which mode was
 * chosen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;

public class CarSelectionScript : MonoBehaviour
{

    /// <summary>
    /// UseAccel and UseSteerr are static, so they keep their values across scene loads. This class
    /// only ever sets them to true and never clears them.
    /// </summary>
    public static bool UseAccel;
    public static bool UseSteerr;
    public GameObject[] All_Items;
    int Current_Item_Index;
    public GameObject Loading_image;
    public Items_[] Item_Buttons;
    public GameObject UnlockDialogue, WatchVideo_Dialogue, NoVideo_Dialogue;
    public AudioClip ClickSound;
    public Button Forward_Btn;
    public Button Reverse_Btn;
    public SmoothFollow smooth_follow;
    public Transform Temp_view;
    void Awake()
    {

    }
    void Start()
    {
        // Index 0 is the first item, so there is nothing before it and the Reverse button is
        // hidden.
        Current_Item_Index = 0;
        Reverse_Btn.gameObject.SetActive(false);



    }

    public void SelectNext()
    {

        // At the last index the selection stays the same, but the dialogs are still closed and the
        // click still plays a sound.
        if (Current_Item_Index < All_Items.Length - 1)
        {
            Current_Item_Index = Current_Item_Index + 1;
            All_Items[Current_Item_Index].gameObject.SetActive(true);


            // If several children are tagged view, the last one wins. If none are, Temp_view keeps
            // the view from the previous item.
            foreach (Transform child in All_Items[Current_Item_Index].gameObject.transform)
            {
                if (child.tag.Equals("view"))
                {
                    Temp_view = child.gameObject.transform;
                }
            }



            smooth_follow.target = Temp_view;
            smooth_follow.speed = 10;

            // Shows the new item's button group and hides the previous one. For example, moving
            // from index 1 to 2 shows group 2 and hides group 1.
            Item_Buttons[Current_Item_Index].gameObject.transform.parent.gameObject.SetActive(true);
            Item_Buttons[Current_Item_Index - 1].gameObject.transform.parent.gameObject.SetActive(false);
            Reverse_Btn.gameObject.SetActive(true);
            if (Current_Item_Index == All_Items.Length - 1)
            {
                Forward_Btn.gameObject.SetActive(false);
                Reverse_Btn.gameObject.SetActive(true);
            }
        }
        else { }
        UnlockDialogue.SetActive(false);
        WatchVideo_Dialogue.SetActive(false);
        NoVideo_Dialogue.SetActive(false);
        Click_Sound();
        // Keeps the Forward button non-interactable for half a second, so repeated clicks within
        // that time are ignored.
        StartCoroutine(delay(Forward_Btn));
        Debug.Log("current_Index" + Current_Item_Index);
    }
    public void SelectPrev()
    {

        if (Current_Item_Index > 0)
        {
            Current_Item_Index = Current_Item_Index - 1;
            All_Items[Current_Item_Index].gameObject.SetActive(true);

            foreach (Transform child in All_Items[Current_Item_Index].gameObject.transform)
            {
                if (child.tag.Equals("view"))
                {
                    Temp_view = child.gameObject.transform;
                }
            }

            smooth_follow.target = Temp_view;

            smooth_follow.speed = 10;
            Item_Buttons[Current_Item_Index].gameObject.transform.parent.gameObject.SetActive(true);
            Item_Buttons[Current_Item_Index + 1].gameObject.transform.parent.gameObject.SetActive(false);
            StartCoroutine(delay(Reverse_Btn));
            Forward_Btn.gameObject.SetActive(true);
            if (Current_Item_Index == 0)
            {
                Reverse_Btn.gameObject.SetActive(false);
                Forward_Btn.gameObject.SetActive(true);
            }
        }
        UnlockDialogue.SetActive(false);
        WatchVideo_Dialogue.SetActive(false);
        NoVideo_Dialogue.SetActive(false);
        Click_Sound();
        Debug.Log("current_Index" + Current_Item_Index);
    }
    IEnumerator delay(Button obj)
    {
        obj.interactable = false;
        yield return new WaitForSeconds(.5f);
        obj.interactable = true;
    }

    public void PlayBtn()
    {
        // When Item_Status is false, nothing is saved and the click goes to that item's
        // Button_Click instead.
        if (Item_Buttons[Current_Item_Index].Item_Status == true)
        {
            PlayerPrefs.SetString("SelectedCArs_Name", All_Items[Current_Item_Index].gameObject.name);
            PlayerPrefs.SetInt("SelectedCArs", Current_Item_Index);
            PlayerPrefs.Save();
            Loading_image.SetActive(true);
            if (GetComponent<AudioSource>() != null)
            {
                GetComponent<AudioSource>().Stop();
            }
            Click_Sound();
            All_Items[Current_Item_Index].gameObject.transform.parent.gameObject.SetActive(false);
            Debug.Log("Current_Item_Index" + All_Items[Current_Item_Index].gameObject.name);
            StartCoroutine(delayLoadLEvel());
        }
        else
        {
            Debug.Log("Not Availabe");
            Item_Buttons[Current_Item_Index].Button_Click();
        }
    }
    IEnumerator delayLoadLEvel()
    {
        yield return new WaitForSeconds(.4f);
        AdNetwork.Show_Interstitials_Iron_nd_AdMob();
        SceneManager.LoadScene("LevelSelection2");
    }
    public void Goes_Free_Mode() //use steer
    {

        // LoadScene only switches scenes at the end of the frame, so the loading image and the
        // flag set after this call still take effect.
        SceneManager.LoadScene("Levels");
        Loading_image.SetActive(true);
        UseSteerr = true;
    }
    public void Goes_Career_Mode() // use accel
    {
        UseAccel = true;
        SceneManager.LoadScene("Levels");
        Loading_image.SetActive(true);
    }
    public void Goes_Butten()
    {
        SceneManager.LoadScene("Levels");
        Loading_image.SetActive(true);
    }
    public void Back_Btn()
    {
        SceneManager.LoadScene("Home");
    }
    public void Click_Sound()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }
}
