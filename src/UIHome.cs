/*
 * One static flag, kept across scenes since it belongs to no instance.
 */
using UnityEngine;

public class UIHome : MonoBehaviour
{
    public static bool onLevelSelect;
}
