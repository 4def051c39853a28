/*
 * Moves the object's NavMeshAgent along a route. Init stores the waypoints and schedules
 * StartMoving. After that, each Update that finds the agent within 0.1 of its target asks
 * NextPoint for another one: a waypoint, or a random spot around Player when isGhost is set.
 */
using UnityEngine;

public class WayPointMovement : MonoBehaviour
{
    public bool isGhost;
    public float maxDistanceFromPLayer;
    private Transform[] wayPoints;
    private bool loop;
    private int next = -1;

    public void Init(Transform[] wayPoints, float waitBefore1stMove, bool loop)
    {
        this.wayPoints = wayPoints;
        this.loop = loop;
        Invoke("StartMoving", waitBefore1stMove);
    }

    void StartMoving() => next = 0;

    void Update()
    {
        var agent = GetComponent<NavMeshAgent>();
        if (next >= 0 && agent.remainingDistance < 0.1f)
            agent.SetDestination(NextPoint());
    }

    Vector3 NextPoint()
    {
        float d = maxDistanceFromPLayer;
        if (isGhost)
            return GameObject.Find("Player").transform.position + new Vector3(Random.Range(-d, d), 0, Random.Range(-d, d));
        // With two waypoints, looping wraps next to 0; without looping next drops to 1, so the
        // last point repeats.
        if (next == wayPoints.Length)
            next = loop ? 0 : next - 1;
        return wayPoints[next++].position;
    }
}
