/*
 * Handles completed in-app purchases by switching on the product's store id: four ids only log a
 * message, the remove-ads id stores and saves a PlayerPrefs flag and then calls
 * AdNetwork.hideAdmob, and any other id logs itself as unrecognized. A separate method shows the
 * purchase dialogue and plays its animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class PurchaseResults : MonoBehaviour
{
    public GameObject Purhase_Dialogue, Success_Dialogue;
    public RectTransform Purchase_Dialogue_Anim;

    public CurrentCash currentCash;

    void Start()
    {
    }

    public void Fulfill(Product product)
    {
        // A null product does nothing.
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "com.quadjeep.setone":
                    Debug.Log("You Got Money1!");
                    break;
                case "com.quadjeep.settwo":
                    Debug.Log("You Got Money1!");
                    break;
                case "com.quadjeep.setthree":
                    Debug.Log("You Got Money1!");
                    break;
                case "com.quadjeep.setfour":
                    Debug.Log("You Got Money1!");
                    break;
                case "com.indian.train.pro.driving.city.train.game.removeads":
                    Debug.Log("No ads!!!!");
                    PlayerPrefs.SetInt("removeAds", 1);
                    // Save writes the flag to disk immediately, so it persists even if the app
                    // later exits abnormally.
                    PlayerPrefs.Save();
                    AdNetwork.hideAdmob();
                    break;
                default:
                    Debug.Log(string.Format("Unrecognized productId \"{0}\"", product.definition.id));
                    break;
            }
        }
    }

    public void Play_Purchase_Dialogue_Anim()
    {
        Purhase_Dialogue.SetActive(true);
        // The animated object must carry an Animation component, or GetComponent returns null and
        // Play throws.
        Purchase_Dialogue_Anim.gameObject.GetComponent<Animation>().Play();
    }
}
