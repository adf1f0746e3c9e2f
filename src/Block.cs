using System.Collections.Generic;

/// <summary>
/// The endless map: a list of columns, each a list of units from y = 0 up.
/// </summary>
public class Block
{
    public static List<List<Unit>> map = new List<List<Unit>>();

    public static void Clear()
    {
        map.Clear();
    }

    /// <summary>
    /// Appends x columns of y units from units[x, y].
    /// </summary>
    public static void AddUnits(string[,] units)
    {
        for (int i = 0; i < units.GetLength(0); i++)
        {
            var column = new List<Unit>();
            for (int j = 0; j < units.GetLength(1); j++)
            {
                column.Add(new Unit(units[i, j]));
            }
            map.Add(column);
        }
    }

    public static List<Unit> getColumn(int i)
    {
        return map[i];
    }
}
