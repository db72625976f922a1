// Stand-in for the Unity engine (UnityEngine.AI.NavMeshAgent): there is no navigation mesh; the agent
// walks its object in a straight line toward the destination each frame.
namespace UnityEngine.AI
{
    public class NavMeshAgent : MonoBehaviour
    {
        public Vector3 destination;
        public float stoppingDistance;
        public float speed = 3.5f;

        public float remainingDistance => Vector3.Distance(transform.position, destination);

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            float step = speed * Time.deltaTime;
            var left = destination - transform.position;
            transform.position = left.magnitude <= step ? destination : transform.position + left.normalized * step;
        }
    }
}
