using UnityEngine;
using UnityEngine.UI;

public class UIStarBar : MonoBehaviour
{
    public Image[] stars;

    /// <summary>
    /// Shows the first count stars and hides the rest.
    /// </summary>
    public void ShowStar(int count)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].gameObject.SetActive(i < count);
        }
    }
}
