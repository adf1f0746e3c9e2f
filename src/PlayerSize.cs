/// <summary>
/// The ball's two sizes; LoadSize scales BIG by bigScale and SMALL by smallScale.
/// </summary>
public enum PlayerSize
{
    SMALL,
    BIG
}
