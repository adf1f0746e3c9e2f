/*
 * Toggles the win and fail panels' active state; only the fail panel has a hide method.
 */
using UnityEngine;

public class UIMainGameMenu : MonoBehaviour
{
    public GameObject WinPanel;
    public GameObject FailPanel;

    public void ShowWinPanel()
    {
        WinPanel.SetActive(true);
    }

    public void ShowFailPanel()
    {
        FailPanel.SetActive(true);
    }

    public void HideFailPanel()
    {
        FailPanel.SetActive(false);
    }
}
