using UnityEngine;

/// <summary>
/// The scene's confirm box, hidden until shown.
/// </summary>
public class ConfirmBox : MonoBehaviour
{
    static ConfirmBox instance;

    public static ConfirmBox Setup()
    {
        if (!instance)
        {
            var box = new GameObject("ConfirmBox");
            box.SetActive(false);
            instance = box.AddComponent<ConfirmBox>();
        }
        return instance;
    }
}
