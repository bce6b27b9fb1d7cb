using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's stops and map target: passengers walk to the active train stop, and the distance
/// readout measures to Current_Map_object.
/// </summary>
public class LevelObjectivesManager : MonoBehaviour
{
    public GameObject[] Destinations_Trains;
    public Transform Current_Map_object;
    public Text Distance_Text;
}
