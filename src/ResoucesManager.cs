using System.Collections.Generic;
using UnityEngine;

public class ResoucesManager
{
    /// <summary>
    /// The ball sprites under Resources/RollingBounder/Balls, keyed by name ("ball8_1").
    /// </summary>
    public static Dictionary<string, Sprite> spriteDict = LoadBalls();

    static Dictionary<string, Sprite> LoadBalls()
    {
        var sprites = new Dictionary<string, Sprite>();
        foreach (var sprite in Resources.LoadAll<Sprite>("RollingBounder/Balls"))
        {
            sprites[sprite.name] = sprite;
        }
        return sprites;
    }
}
