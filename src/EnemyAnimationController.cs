/*
 * Replaces the runtime controller on this object's first Animator.
 */
using UnityEngine;

public class EnemyAnimationController : MonoBehaviour
{
    public void ChangeAnimationController(RuntimeAnimatorController controller) =>
        GetComponent<Animator>().runtimeAnimatorController = controller;
}
