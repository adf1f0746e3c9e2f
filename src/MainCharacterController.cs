/*
 * Size, status and body state change only through these setters; scale is applied to the
 * transform, motion to myBody and the ConstantForce2D on the same object.
 */
using UnityEngine;

/// <summary>
/// The level-mode ball: its forces, size and status, and the body that moves it.
/// </summary>
public class MainCharacterController : MonoBehaviour
{
    public float MoveRightForce;
    public float MoveRightForceAdd;
    public PlayerSize playerSize;
    public PlayerStatus playerStatus;
    public Rigidbody2D myBody;
    public float smallScale = 1f;
    public float bigScale = 2f;

    public void setSize(PlayerSize size)
    {
        playerSize = size;
        LoadSize();
    }

    public void LoadSize()
    {
        // BIG gives bigScale and anything else gives smallScale: with the defaults, BIG makes
        // localScale (2, 2, 1).
        float scale = playerSize == PlayerSize.BIG ? bigScale : smallScale;
        transform.localScale = new Vector3(scale, scale, 1);
    }

    public void setStatus(PlayerStatus status)
    {
        playerStatus = status;
    }

    public void setV(Vector2 velocity)
    {
        myBody.velocity = velocity;
    }

    public void setAV(float angularVelocity)
    {
        myBody.angularVelocity = angularVelocity;
    }

    public void setGravityScale(float scale)
    {
        myBody.gravityScale = scale;
    }

    public void setConstanForce(Vector2 force)
    {
        GetComponent<ConstantForce2D>().force = force;
    }

    public void Kill()
    {
        // Kill zeroes linear and angular velocity only; playerStatus, gravity scale and constant
        // force are left as they were.
        setV(Vector2.zero);
        setAV(0);
    }
}
