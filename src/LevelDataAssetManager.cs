using UnityEngine;

/// <summary>
/// Holds the Play scene's levels in order and starts the current one.
/// </summary>
public class LevelDataAssetManager : MonoBehaviour
{
    public static LevelDataAssetManager Instance;
    public GameObject[] levels;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows only the current level, counts its rings and starts it.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].SetActive(i == GameData.Instance.currentLevel - 1);
        }
        GamePlayManager.Instance.RingNumber = GameObject.FindGameObjectsWithTag("Ring").Length;
        GamePlayManager.Instance.Ini();
    }

    public int numLevel()
    {
        return levels.Length;
    }
}
