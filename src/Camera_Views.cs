/*
 * Each frame, shows the distance from positioner to the manager's current map object on the
 * manager's distance text, rounded and multiplied by five.
 */
using UnityEngine;

public class Camera_Views : MonoBehaviour
{

    public GameObject[] views;
    public float TrainSpeed;
    int cumulatedDistance = 0;
    LevelObjectivesManager levels_manager;
    public Transform positioner;
    void Start()
    {
        levels_manager = FindObjectOfType<LevelObjectivesManager>();
    }

    void Update()
    {
        Calculate_Distance();
    }

    void Calculate_Distance()
    {
        // For example, 12.6 units rounds to 13 and displays as 65.
        cumulatedDistance = Mathf.RoundToInt(Vector3.Distance(positioner.transform.position,
            levels_manager.Current_Map_object.position)) * 5;
        levels_manager.Distance_Text.text = cumulatedDistance.ToString();

    }
}
