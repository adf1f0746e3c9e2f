/*
 * A component whose only member is the three-kind BuffType enum.
 */
using UnityEngine;

public class ItemMapPlaylerBuff : MonoBehaviour
{
    public enum BuffType
    {
        SpeedUp,
        JumpPower,
        GravityPower
    }
}
