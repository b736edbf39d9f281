using UnityEngine;

/// <summary>
/// Shows the menu's panels.
/// </summary>
public class MenuPanelManager : MonoBehaviour
{
    public void OpenPanel(Animator panel)
    {
        panel.gameObject.active = true;
    }
}
