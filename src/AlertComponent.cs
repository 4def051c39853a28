/*
 * Holds one static deactive flag that every instance shares.
 */
using UnityEngine;

public class AlertComponent : MonoBehaviour
{
    public static bool deactive;
}
