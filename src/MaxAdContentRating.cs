/// <summary>
/// Integer-backed ad content rating levels, from None (0) to MA (4).
/// </summary>
public enum MaxAdContentRating : int {
	None = 0,
	G = 1,
	PG = 2,
	T = 3,
	MA = 4,
}
