// Stand-in for the Unity engine (UnityEngine.AI.NavMeshAgent): there is no navigation mesh; once it is
// given a destination, the agent walks its object in a straight line toward it each frame and stops
// within stoppingDistance of it.
namespace UnityEngine.AI
{
    public class NavMeshAgent : MonoBehaviour
    {
        Vector3 target;
        bool hasDestination;
        public float stoppingDistance;
        public float speed = 3.5f;

        public Vector3 destination { get { return target; } set { target = value; hasDestination = true; } }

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
            if (!hasDestination || left.magnitude <= stoppingDistance) return;
            transform.position = left.magnitude <= step ? destination : transform.position + left.normalized * step;
        }
    }
}
