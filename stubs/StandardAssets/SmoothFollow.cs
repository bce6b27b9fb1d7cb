// Stand-in for SmoothFollow from the engine's standard assets (outside code, not on this
// machine): after each frame it moves its object toward the target at its speed.
namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : UnityEngine.MonoBehaviour
    {
        public UnityEngine.Transform target;
        public float speed;

        void LateUpdate()
        {
            if (target) transform.position = UnityEngine.Vector3.MoveTowards(transform.position, target.position, speed * UnityEngine.Time.deltaTime);
        }
    }
}
