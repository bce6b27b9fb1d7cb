using UnityEngine;

/// <summary>
/// A shop item's button. Its unlock is saved by CurrentCash under this GameObject's name.
/// </summary>
public class Items_ : MonoBehaviour
{
    public bool Item_Status;
    public GameObject[] LockingChild_Images;
    public bool Is_Get_Free_Coins_By_video;
    public float Free_Coins_Amount;
    public float Item_Price;
    CurrentCash current_cash;

    void Awake()
    {
        current_cash = FindObjectOfType<CurrentCash>();
    }

    void Start()
    {
        // Restores an unlock bought with coins or earned by a video.
        if (PlayerPrefs.GetInt(gameObject.name + "_Item_Status") == 1 || PlayerPrefs.GetInt(gameObject.name + "_Item_video") == 1)
        {
            Item_Status = true;
            foreach (GameObject Lock_Image_Objs in LockingChild_Images)
            {
                Lock_Image_Objs.SetActive(false);
            }
        }
    }

    public void Button_Click()
    {
        current_cash.HidingObject_Name(this);
        current_cash.UnlockItem(Item_Price);
    }
}
