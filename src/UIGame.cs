using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene's UI: the level-complete panel, hidden until the level ends, with the stars won.
/// </summary>
public class UIGame : MonoBehaviour
{
    public GameObject completePanel;
    public Text starsText;

    public void Complete(bool win, int stars)
    {
        completePanel.active = true;
        starsText.text = stars.ToString();
    }
}
