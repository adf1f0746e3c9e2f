/*
 * SetGuide writes the text first, then shows the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanel : MonoBehaviour
{
    public Text guideText;

    public void SetGuide(string guide)
    {
        guideText.text = guide;
        gameObject.SetActive(true);
    }
}
