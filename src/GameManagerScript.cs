/*
 * Appends collected IDs in order and keeps duplicate IDs.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManagerScript : MonoBehaviour
{
    public List<int> inventory = new();

    public void AddKeyToInventory(int id) => inventory.Add(id);
}
