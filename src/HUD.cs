/*
 * Shows the win panel and keeps a private counter that callers increment, read or set to zero.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
    public GameObject levelWinPanel;
    private int level9Counter;

    public void ShowLevelWin() => levelWinPanel.SetActive(true);
    public void incrementLevel9Counter() => level9Counter++;
    public int getLevel9Counter() => level9Counter;
    public void resetLevel9Counter() => level9Counter = 0;
}
