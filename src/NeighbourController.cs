/*
 * Only stores a level timer and a ghost flag that callers set; nothing here counts down.
 */
using UnityEngine;

public class NeighbourController : MonoBehaviour
{
    public GameObject cameraObj;
    public float levelTimer;
    public bool isGhost;

    public void setLevelTimer(float timer) => levelTimer = timer;
    public void EnableGhost() => isGhost = true;
    public void disableGhost() => isGhost = false;
}
