using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One WaitForSeconds kept per duration, so coroutines do not make a new one at every wait.
/// </summary>
public class Yielders
{
    static Dictionary<float, WaitForSeconds> waits = new Dictionary<float, WaitForSeconds>();

    public static WaitForSeconds Get(float seconds)
    {
        WaitForSeconds wait;
        if (!waits.TryGetValue(seconds, out wait))
        {
            wait = new WaitForSeconds(seconds);
            waits.Add(seconds, wait);
        }
        return wait;
    }
}
