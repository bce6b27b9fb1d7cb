/*
 * Plays a timed cutscene at a pick-up or drop-off. Start disables the main bus camera, hides the
 * main canvas and waits ten seconds. For an object tagged Pick, it then makes the bus body dynamic
 * again, tells the game controller to show the next objective, restores the canvas and camera, and
 * deactivates itself. For any other tag, it also disables the map camera at the start and, after
 * the wait, sends LevelCompleted to the game controller.
 */
using UnityEngine;
using System.Collections;

namespace EVP
{
    public class AnimationController : MonoBehaviour
    {
        public GameObject MainCAnves;
        public GameObject MainBusCam;
        void Start()
        {
            MainBusCam.GetComponent<Camera>().enabled = false;
            if (gameObject.tag == "Pick")
            {
                StartCoroutine(Delay_Pick());
                MainCAnves.SetActive(false);
            }
            else
            {
                StartCoroutine(Delay_Drop());
                MainCAnves.SetActive(false);
                GameObject.Find("MapCamera").GetComponent<Camera>().enabled = false;
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
        IEnumerator Delay_Pick()
        {
            yield return new WaitForSeconds(10f);
            GameObject.Find("Buss").GetComponent<Rigidbody>().isKinematic = false;
            GameObject.Find("GameController").GetComponent<GameController>().SendMessage("NextObjective_Message_Display");
            MainCAnves.SetActive(true);
            gameObject.SetActive(false);
            MainBusCam.GetComponent<Camera>().enabled = true;
        }
        IEnumerator Delay_Drop()
        {
            yield return new WaitForSeconds(10f);
            GameObject.Find("GameController").GetComponent<GameController>().SendMessage("LevelCompleted");
        }
    }
}
