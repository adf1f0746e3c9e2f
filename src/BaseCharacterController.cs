using UnityEngine;

/// <summary>
/// The endless-mode ball. Once the controls are unlocked the first touch starts the run, and from
/// then on it rolls right at speed.
/// </summary>
public class BaseCharacterController : MonoBehaviour
{
    public static BaseCharacterController Instance;
    // How far the ball has rolled from where it started.
    public static float distanceTraveled;

    public float speed = 5f;
    public SpriteRenderer firstRenderer;
    public SpriteRenderer secondRenderer;

    float startX;

    void Awake()
    {
        Instance = this;
        startX = transform.position.x;
        distanceTraveled = 0;
    }

    void Update()
    {
        if (GameController.Instance.canControl && Input.GetMouseButtonDown(0))
        {
            GameController.Instance.gameStarted = true;
        }
        if (GameController.Instance.gameStarted)
        {
            transform.position = transform.position + new Vector3(speed * Time.deltaTime, 0);
            distanceTraveled = transform.position.x - startX;
        }
    }

    public void SetSprite(Sprite first, Sprite second)
    {
        firstRenderer.sprite = first;
        secondRenderer.sprite = second;
    }
}
