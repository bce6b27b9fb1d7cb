/*
 * Walks a NavMesh agent to a Destination assigned in the Inspector at a fixed speed of 0.6, with
 * the Animator's Forward value at 0.5 while it moves. Run restarts the walk, and Idle sets Forward
 * to 0.
 */
using UnityEngine;
using UnityEngine.AI;

public class Agentcontroller_Drop : MonoBehaviour
{
    NavMeshAgent Agent_;

    Animator Anim;
    public Transform Destination;


    void Start()
    {
        Agent_ = GetComponent<NavMeshAgent>();
        Anim = GetComponent<Animator>();
        Anim.SetFloat("Forward", .5f);
        Agent_.destination = Destination.position;
        Agent_.speed = .6f;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Run()
    {
        Anim.SetFloat("Forward", .5f);
        Agent_.destination = Destination.position;
        Agent_.speed = .6f;
    }
    public void Idle()
    {
        Anim.SetFloat("Forward", 0f);
    }

}
