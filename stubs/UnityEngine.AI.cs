// Stand-in for Unity's navigation agent. There is no navigation mesh here: each frame the agent
// moves its object straight toward its destination at its speed.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public float speed;

        void Update()
        {
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
