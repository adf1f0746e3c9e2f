using UnityEngine;

/// <summary>
/// The scene's "please wait" box, hidden until ShowWaiting.
/// </summary>
public class WaitingBox : MonoBehaviour
{
    static WaitingBox instance;

    public static WaitingBox Setup()
    {
        if (!instance)
        {
            var box = new GameObject("WaitingBox");
            box.SetActive(false);
            instance = box.AddComponent<WaitingBox>();
        }
        return instance;
    }

    public void ShowWaiting()
    {
        gameObject.SetActive(true);
    }
}
