using UnityEngine;

/// <summary>
/// Something on the endless map that acts when a collider enters its trigger.
/// </summary>
public abstract class BaseObstacle : MonoBehaviour
{
    protected abstract void OnTriggerEnter2D(Collider2D collider);
}
