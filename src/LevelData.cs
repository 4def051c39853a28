/*
 * Plain per-level settings: start points, waypoint route, timings, speed, distance, mode flags and
 * animator controller, with no behaviour of its own.
 */
using UnityEngine;

public class LevelData : MonoBehaviour
{
    public GameObject activityObject, cameraObj;
    public Transform NeighbourStartPosition, PlayerStartPosition;
    public Transform[] levelWayPoints;
    public float NeighborWaitBefore1stMove, timer, EnemySpeed, DistanceFromPlayerForRandomMovement;
    public bool LoopMovement, isGhostMode, isHideTutorial;
    public RuntimeAnimatorController AnimController;
}
