/*
 * The class exposes the last-woken instance and plays its coin clip through MusicManager.Instance.
 */
using UnityEngine;

public class GameSceneController : MonoBehaviour
{
    public static GameSceneController Instance;
    public AudioClip coinPickup;

    void Awake()
    {
        Instance = this;
    }

    public void PlayCoinPickup()
    {
        MusicManager.Instance.PlayOneShot(coinPickup);
    }
}
