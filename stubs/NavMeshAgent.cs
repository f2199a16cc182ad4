// A stand-in for Unity's NavMeshAgent, not the engine: no pathfinding.
namespace UnityEngine.AI;

public class NavMeshAgent : Behaviour
{
    public float speed;
    public Vector3 destination;
    /// <summary>
    /// Always false here, unlike Unity, where it is true while a path is computed.
    /// </summary>
    public bool pathPending => false;
    public float remainingDistance => Vector3.Distance(transform.position, destination);
    public void SetDestination(Vector3 target) => destination = target;
}
