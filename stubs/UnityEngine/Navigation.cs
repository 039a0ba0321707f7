// Stand-in for Unity's NavMeshAgent (Unity 4: in UnityEngine). There is no navigation mesh: the agent
// walks its transform in a straight line to the destination at its speed each frame, facing its way.
// It is a MonoBehaviour here (a Behaviour in Unity) so that the frame loop updates it.
namespace UnityEngine
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public partial class NavMeshAgent : MonoBehaviour
    {
        private Vector3? destination;
        public float speed { get; set; } = 3.5f;
        /// <summary>A straight path is always complete.</summary>
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
        public float remainingDistance { get { return destination.HasValue ? Vector3.Distance(transform.position, destination.Value) : 0f; } }
        public bool SetDestination(Vector3 target) { destination = target; return true; }

        private void Update()
        {
            if (!destination.HasValue) return;
            Vector3 from = transform.position, to = destination.Value, flat = new Vector3(to.x - from.x, 0f, to.z - from.z);
            if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
            transform.position = Vector3.MoveTowards(from, to, speed * Time.deltaTime);
        }
        // A disabled agent leaves the navigation: its path ends.
        private void OnDisable() { destination = null; }
    }
}
