/*
 * Sends a NavMesh agent toward a train destination picked from the level objectives manager and
 * drives its walk animation. Awake finds the manager so that Start can choose the destination. Run
 * sends the agent there again, and Idle sets the Forward blend value to zero.
 */
using UnityEngine;
using UnityEngine.AI;

public class Agentcontroller : MonoBehaviour
{
    NavMeshAgent Agent_;

    Animator Anim;
    Transform Current_Destination;
    LevelObjectivesManager level_objectives_manager;
    void Awake()
    {
        level_objectives_manager = FindObjectOfType<LevelObjectivesManager>();

    }
    void Start()
    {

        // Each active match overwrites the one before it, so the last active entry in the array is
        // the one used.
        for (int i = 0; i < level_objectives_manager.Destinations_Trains.Length; i++)
        {

            if (level_objectives_manager.Destinations_Trains[i].transform.gameObject.activeInHierarchy)
            {
                Current_Destination = level_objectives_manager.Destinations_Trains[i].transform;
            }
        }
        Agent_ = GetComponent<NavMeshAgent>();
        Anim = GetComponent<Animator>();
        Anim.SetFloat("Forward", .5f);
        Agent_.destination = Current_Destination.position;
        Agent_.speed = .6f;


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Run()
    {
        Anim.SetFloat("Forward", .5f);
        Agent_.destination = Current_Destination.position;
        Agent_.speed = .6f;
    }
    public void Idle()
    {
        Anim.SetFloat("Forward", 0f);
    }

}
