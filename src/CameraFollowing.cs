/*
 * Each physics step sets the camera's x to the player's x plus position, keeping its y and z.
 */
using UnityEngine;

public class CameraFollowing : MonoBehaviour
{

    [SerializeField]
    private Transform Player;

    public float position = 0;
    void FixedUpdate()
    {
        transform.position = new Vector3(Player.position.x + position, transform.position.y, transform.position.z);
    }
}
